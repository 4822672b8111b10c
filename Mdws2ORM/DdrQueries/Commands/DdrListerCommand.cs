/*
 * Runs a list query against a remote file through the SOAP client and turns each returned
 * caret-delimited line into an Entry. Execute first adjusts the IENS and, when an identity is
 * given for files 405.4 or 44.001, rewrites the query parameters. It then calls ddrLister in a
 * retry loop, and picks one of three line parsers by the same file and identity test. The parsers
 * size each Entry's field array from queryParam.Fields and read the IENS from the first piece of
 * each line.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

using TORSATRA.VistaIntegration.Data;
using TORSATRA.Utils;

using Mdws2ORM.Core;
using Mdws2ORM.Exceptions;
using Mdws2ORM.QuerySvcService;



namespace Mdws2ORM.DdrQueries.Commands
{
    public static class DdrListerCommand
    {
        /// <summary>
        /// Executes DDR Lister command, processes response.
        /// </summary>
        public static IList<Entry> Execute(QuerySvcSoap client, QueryParam queryParam, ListParam listParam, VistASite vistaSite, string iens = "")
        {
            // A non-empty IENS always ends with a comma, so "5" becomes "5,"; an empty IENS is
            // passed on unchanged.
            if (iens.Length > 0)
                if (iens[iens.Length - 1] != ',') iens = iens + ",";

            if (queryParam.File.Equals("405.4") && !String.IsNullOrEmpty(listParam.Identity))
            {
                // Drops field 100 from the field list when it follows a semicolon and ends at a
                // semicolon or the end, so ".01;100;2" becomes ".01;2"; a leading "100" is not
                // matched.
                queryParam = new QueryParam(queryParam.File, Regex.Replace(queryParam.FieldParam, ";100(?=;|$)", string.Empty), queryParam.Fields);
                string index = "S X=\"\" I $D(^DG(405.4,Y,\"W\",0)) S a=\"\" F  S a=$O(^DG(405.4,Y,\"W\",a)) Q:a=\"\"  I a>0 S X=a  D EN^DDIOL(X)";
                // Rebuilds the list parameters with the fixed M expression in one slot, carrying
                // every other value over from the original.
                listParam = new ListParam(listParam.From, listParam.Number, listParam.Screen, listParam.Flags, listParam.Partial, index, listParam.Index);
            }
            if (queryParam.File.Equals("44.001") && !String.IsNullOrEmpty(listParam.Identity))
                queryParam = new QueryParam(queryParam.File, Regex.Replace(queryParam.FieldParam, ";2(?=;|$)", string.Empty), queryParam.Fields);
            TextArray result = new TextArray();
            int iter = 0;
            // Up to four calls are made; the fourth failure of either kind is traced and thrown.
            while (iter < 4)
            {
                iter++;
                try
                {
                    result = client.ddrLister(queryParam.File, iens, queryParam.FieldParam, listParam.Flags, listParam.Number, listParam.From, listParam.Partial, listParam.Index, listParam.Screen, listParam.Identity);
                }
                catch (Exception ex)
                {
                    if (iter == 4)
                    {
                        Tracer.TraceMessage(vistaSite.Name + " - List Iteration " + iter + " exception. File: " + queryParam.File);
                        Tracer.TraceException(ex);
                        throw ex;
                    }
                    else
                    {
                        // A thrown call waits five seconds before the next attempt.
                        System.Threading.Thread.Sleep(5000);
                        continue;
                    }
                }

                if (result.fault == null)
                {
                    if (queryParam.File.Equals("405.4") && !String.IsNullOrEmpty(listParam.Identity))
                        return ProcessLinesRoomBed(queryParam, result.text);
                    if (queryParam.File.Equals("44.001") && !String.IsNullOrEmpty(listParam.Identity))
                        return ProcessLinesClinicAppointment(queryParam, result.text);
                    return ProcessLines(queryParam, result.text);
                }
                else
                {
                    // A fault in the response, unlike a thrown call, does not wait; attempts one
                    // to three check the connection through Utils.IsAlive and try again at once.
                    if (iter == 4)
                    {
                        Tracer.TraceMessage(vistaSite.Name + " - List Iteration " + iter + " Mdws fault. File: " + queryParam.File);
                        QueryFaultException mex = new QueryFaultException(result.fault);
                        Tracer.TraceException(mex);
                        throw mex;
                    }
                    else
                    {
                        Utils.IsAlive(client, vistaSite);
                    }
                }
            }

            if (queryParam.File.Equals("405.4") && !String.IsNullOrEmpty(listParam.Identity))
                return ProcessLinesRoomBed(queryParam, result.text);
            if (queryParam.File.Equals("44.001") && !String.IsNullOrEmpty(listParam.Identity))
                return ProcessLinesClinicAppointment(queryParam, result.text);
            return ProcessLines(queryParam, result.text);
        }


        /// <summary>
        /// Maps pieces after the IENS to queryParam.Fields by position: with fields [.01,2,3], the
        /// line "12,^A^B" gives .01=A, 2=B and leaves the third slot null.
        /// </summary>
        private static IList<Entry> ProcessLines(QueryParam queryParam, string[] lines)
        {
            Entry[] entries = new Entry[lines.Length];

            for (int i = 0; i < lines.Length; i++)
            {
                string[] line = lines[i].Split('^');

                Entry.Field[] fields = new Entry.Field[queryParam.Fields.Length];
                string iens = line[0];
                for (int h = 0; h < line.Length - 1; h++)
                    try
                    {
                        fields[h] = new Entry.Field(queryParam.Fields[h], line[h + 1]);
                    }
                    catch (IndexOutOfRangeException)
                    {
                    }

                entries[i] = new Entry(queryParam.File, iens, fields);
            }

            return entries;
        }
        /// <summary>
        /// Lines that do not split into exactly four pieces leave a null slot in the returned
        /// array, so callers get one slot per input line.
        /// </summary>
        private static IList<Entry> ProcessLinesRoomBed(QueryParam queryParam, string[] lines)
        {
            Entry[] entries = new Entry[lines.Length];

            for (int i = 0; i < lines.Length; i++)
            {
                string[] line = lines[i].Split('^');
                if (line != null && line.Length == 4)
                {
                    Entry.Field[] fields = new Entry.Field[queryParam.Fields.Length];
                    string iens = line[0];
                    //line[0] is IEN or both IEN and LIST Identifier, line[1] is text
                    fields[0] = new Entry.Field(queryParam.Fields[0], line[1]);
                    fields[1] = new Entry.Field(queryParam.Fields[1], line[2]);
                    // In the third piece, tildes are turned back into commas, for example "1~2"
                    // becomes "1,2"; an empty piece stays empty.
                    fields[2] = new Entry.Field(queryParam.Fields[2], string.IsNullOrEmpty(line[3]) ? string.Empty : line[3].Replace('~', ','));
                    entries[i] = new Entry(queryParam.File, iens, fields);
                }
            }

            return entries;
        }
        /// <summary>
        /// Works like the room-bed parser but needs exactly three pieces and fills two fields;
        /// queryParam.Fields must hold at least two names.
        /// </summary>
        private static IList<Entry> ProcessLinesClinicAppointment(QueryParam queryParam, string[] lines)
        {
            Entry[] entries = new Entry[lines.Length];

            for (int i = 0; i < lines.Length; i++)
            {
                string[] line = lines[i].Split('^');
                if (line != null && line.Length == 3)
                {
                    Entry.Field[] fields = new Entry.Field[queryParam.Fields.Length];
                    string iens = line[0];
                    //line[0] is IEN or both IEN and LIST Identifier, line[1] is text
                    fields[0] = new Entry.Field(queryParam.Fields[0], line[1]);
                    fields[1] = new Entry.Field(queryParam.Fields[1], string.IsNullOrEmpty(line[2]) ? string.Empty : line[2].Replace('~', ','));
                    entries[i] = new Entry(queryParam.File, iens, fields);
                }
            }

            return entries;
        }
    }
}
