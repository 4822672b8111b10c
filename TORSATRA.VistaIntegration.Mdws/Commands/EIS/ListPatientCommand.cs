using System;
using System.Linq;
using TORSATRA.VistaIntegration.Data;
using Mdws2ORM;
using Mdws2ORM.QuerySvcService;
using System.Collections.Generic;
using Mdws2ORM.Core;
using TORSATRA.Utils;

namespace TORSATRA.VistaIntegration.Mdws.Commands.EIS
{
    /// <summary>Returns list of Patients. Start time and end time can be specified for filtration.</summary>
    public class ListPatientCommand
    {        
        /// <summary>
        /// Shared by all instances; only used for warnings about skipped patients.
        /// </summary>
        private static readonly TorsatraLogger logger = new TorsatraLogger("Vista Integration: ListPatientCommand: ");

        public DateTime? StartTime { get; set; }
        public DateTime? EndTime { get; set; }
        public QuerySvcSoap Client { get; set; }
        public int? MaxCount { get; set; }
        public VistASite VistaSite { get; set; }
        public string VistaPatientIen { get; set; }

        private IList<Patient> NoResult()
        {
            return new Patient[0];
        }

        private string Screen
        {
            get
            {
                return "I $P(^(0),U,16)";
            }
        }

        //Will return IEN that contains $H <= findDate.
        public string FindIen(ISession session, string fromIen, DateTime fromDateTime, string toIen, DateTime toDateTime, DateTime findDateTime)
        {
            // Both bounds must be numeric; non-numeric iens throw here.
            long a = long.Parse(fromIen);
            long b = long.Parse(toIen);

            //Set the difference between 1000
            const int stopSearchingDifference = 1000;
            // Binary search by entry date stops once the range is at most 1000 iens wide; the page
            // loop filters the rest by date.
            while (b - a > stopSearchingDifference)
            {
                // Example: a=1, b=5001 gives c=2500; GetEntry returns the next numeric entry after
                // c.
                long c = (b + a) / 2 - 1;
                var patientData = GetEntry(session, c.ToString());

                long getIen = long.Parse(patientData.Ien);

                // If the next entry is already the upper bound the range cannot shrink, so the
                // search stops.
                if (getIen == b)
                {
                    break;
                }

                if (findDateTime <= patientData.DateEntered)
                {
                    b = getIen;
                }
                else
                {
                    a = getIen;
                }
            }

            // A lower bound of 1 means start from the beginning, returned as an empty From.
            if (a == 1)
            {
                return string.Empty;
            }

            return a.ToString();
        }


        /// <summary>Get patient that entred as a last one.</summary>
        /// <param name="session">Session.</param>
        /// <returns>Patient</returns>
        private PatientData? LastEntry(ISession session)
        {

            var builder = new ListParamBuilder();
            builder.Number("1");
            builder.Index("#");
            builder.Screen(Screen);
            // B-backward.
            builder.AppendFlags("B");

            // Can not get last patient by using "B" index.
            // So, if VistaPatientIen is specified use it in "From". This code block allows only when manual update performed.
            if (!string.IsNullOrEmpty(VistaPatientIen))
            {
                builder.From(VistaPatientIen);
            }

            var lastEntry = RunRpc(session, builder.Build());

            // Some ien can be like as 123_2345. So we should search backward for valid id.
            long lastEntryIen;
            // Entries with non-numeric iens such as 123_2345 are skipped by stepping backward
            // again; null ends the walk.
            while (lastEntry != null && !long.TryParse(lastEntry.Value.Ien, out lastEntryIen))
            {
                builder.From(lastEntry.Value.Ien);
                lastEntry = RunRpc(session, builder.Build());
            }

            return lastEntry;
        }

        /// <summary>Get patient by using special logic.</summary>
        /// <param name="session">Session.</param>
        /// <param name="fromIen">From ien.</param>
        /// <returns>Patient</returns>
        private PatientData GetEntry(ISession session, string fromIen)
        {
            var builder = new ListParamBuilder();
            builder.Number("1");
            builder.Index("#");
            builder.Screen(Screen);
            builder.From(fromIen);

            // Some ien can be like as 123_2345. So we should search backward for valid id.

            var lastEntry = RunRpc(session, builder.Build()).Value;

            long lastEntryIen;

            // Unlike LastEntry this assumes an entry is always found; a null result throws on
            // Value.
            while (!long.TryParse(lastEntry.Ien, out lastEntryIen))
            {
                builder.From(lastEntry.Ien);
                lastEntry = RunRpc(session, builder.Build()).Value;
            }

            return lastEntry;
        }

        /// <summary>Get first patient that match criterias.</summary>
        /// <param name="session">Session.</param>
        /// <returns>Patient that found.</returns>
        private PatientData? FirstEntry(ISession session)
        {
            var builder = new ListParamBuilder();
            builder.Number("1");
            builder.Screen(Screen);
            builder.Index("#");

            var result = RunRpc(session, builder.Build());

            return result;
        }

        /// <summary>Reads the ien and the date entered of the first patient entry matching the given parameters.</summary>
        /// <param name="session">Session.</param>
        /// <param name="param">List parameters.</param>
        /// <returns>Data of the patient entry or null if nothing was found.</returns>
        private PatientData? RunRpc(ISession session, ListParam param)
        {
            var entryQuery = TorsatraSessionFactory.SessionFactory.MakeEntryQuery(Client, VistaSite);
            var fieldsParamFactory = TorsatraSessionFactory.SessionFactory.MakeFieldsParamFactory();
            // Only field .097 is requested; its value is parsed as the date entered.
            var fields = new string[] { ".097" };

            var entries = entryQuery.List(new QueryParam("2", fieldsParamFactory.MakeListFieldsParam(fields), fields), param, VistaSite, "");

            if (entries.Any())
            {
                var entry = entries[0];
                string dateEntered = entry.Fields[0].Value;
                return new PatientData(entry.Ien, Mdws2ORM.Converters.ToDateTime(dateEntered));
            }

            return null;
        }

        /// <summary>Returns the last Patient entry if StartTime is later than it, otherwise the entry with ien 1.</summary>
        /// <param name="session">Session.</param>
        /// <param name="lastPatientFromFile">Data of last Patient entry.</param>
        /// <returns>Data of first Patient entry.</returns>
        private PatientData? GetFirstPatient(ISession session, PatientData? lastPatientFromFile)
        {
            if (StartTime != null && lastPatientFromFile != null)
            {
                if (StartTime.Value > lastPatientFromFile.Value.DateEntered)
                {
                    return lastPatientFromFile.Value;
                }
            }

            // Otherwise ien 1 with the minimum date stands in as the lower bound, so every
            // StartTime is later than it.
            return new PatientData("1", DateTime.MinValue);
        }

        /// <summary>Find id of first Patient who suit to parameters.</summary>
        /// <param name="session">Session.</param>
        private void InitFrom(ISession session)
        {
            if (StartTime != null && EndTime != null)
            {
                // An inverted range leaves from null, which makes Execute report no data.
                if (StartTime.Value > EndTime.Value)
                {
                    return;
                }
            }

            var lastPatientFromFile = LastEntry(session);

            var firstPatientFromFile = GetFirstPatient(session, lastPatientFromFile);

            // An empty file leaves from null as well.
            if (firstPatientFromFile == null || lastPatientFromFile == null)
            {
                return;
            }

            if (EndTime == null)
            {
                EndTime = DateTime.MaxValue;
            }

            if (StartTime == null)
            {
                // With no StartTime the listing starts from the first entry.
                from = string.Empty;
                StartTime = DateTime.MinValue;
                return;
            }

            if (StartTime.Value <= firstPatientFromFile.Value.DateEntered)
            {
                // If the start is before the first entry but the end is not after the last, from
                // stays null and nothing is listed.
                if (EndTime.Value > lastPatientFromFile.Value.DateEntered)
                {
                    from = string.Empty;
                }
            }
            else if (StartTime.Value <= lastPatientFromFile.Value.DateEntered)
            {
                // Only when StartTime falls inside the file range is a binary search needed to
                // locate the starting ien.
                from = FindIen(session, firstPatientFromFile.Value.Ien, firstPatientFromFile.Value.DateEntered, 
                    lastPatientFromFile.Value.Ien, lastPatientFromFile.Value.DateEntered, StartTime.Value);
            }
        }

        /// <summary>Execute command using prepeared parameters: start time, end time, rpc broker client, max count.</summary>
        /// <param name="session">Session.</param>
        /// <returns>List of Patients</returns>
        public IList<Patient> Execute(ISession session)
        {
            // Once paging has ended every further call returns null, not an empty list.
            if (!hasMore)
            {
                return null;
            }

            // from is worked out only on the first call; later calls resume from the last ien
            // seen.
            if (from == null)
            {
                InitFrom(session);
            }

            if (from == null)
            {
                hasMore = false;
                return null;
            }

            if (StartTime == null)
            {
                StartTime = DateTime.MinValue;
            }

            if (EndTime == null)
            {
                EndTime = DateTime.MaxValue;
            }

            var builder = new ListParamBuilder();
            if (MaxCount != null)
            {
                builder.Number(MaxCount.Value.ToString());
            }
            builder.From(from);

            var nextPatients = new List<Patient>();

            var listData = session.List<Patient>(builder.Build());
            string lastResultIen = string.Empty;

            int c = 0;
            // Zero means no ien limit; a non-numeric VistaPatientIen throws here.
            long vistaPatientIenLong = (string.IsNullOrEmpty(VistaPatientIen)) ? 0 : long.Parse(VistaPatientIen);
            long currentPatientIenLong = 0;
            // Max search count = max count. By every iteration need to newly reset count.
            foreach (var item in listData)
            {
                // Every row read counts toward the page size, including skipped ones, so a short
                // page is detected correctly.
                c++;
                lastResultIen = item.Entry.Ien;

                //Because of difference in DateEntered on Patient Entry And Patient File.
                //Skip Patients with DateEntered in patient file less than in Patient Entry
                if (item.Entity.DateEnteredIntoFile != null && item.Entity.DateEnteredIntoFile < StartTime.Value)
                {
                    continue;
                }

                //Stop listing if Patient DateEnteredIntoFile >= EndTime
                if (item.Entity.DateEnteredIntoFile != null && item.Entity.DateEnteredIntoFile.Value >= EndTime.Value)
                {
                    hasMore = false;
                    break;
                }

                //Stop listing if current Patient IEN >= VistaPatientIen that exceed in Update From File case
                if (vistaPatientIenLong > 0 && long.TryParse(item.Entity.IEN, out currentPatientIenLong) && currentPatientIenLong >= vistaPatientIenLong)
                {
                    hasMore = false;
                    break;
                }

                if (!string.IsNullOrEmpty(item.Entity.SocialSecurityNumber) && !string.IsNullOrEmpty(item.Entity.IEN) && item.Entity.IEN != "0")
                {
                    nextPatients.Add(item.Entity);
                    continue;
                }
                logger.LogWarning("Patient with ssn " + item.Entity.SocialSecurityNumber + " , ien " + item.Entity.IEN + " and name " + item.Entity.Name + " not added to the result(empty fields).");
            }

            // Resume after the last row read, whether or not it was added.
            from = lastResultIen;

            if (hasMore)
            {
                if (MaxCount == null)
                {
                    hasMore = false;
                }
                else if (c < MaxCount.Value)
                {
                    hasMore = false;
                }
            }

            return nextPatients;
        }

        /// <summary>Token from previos call.</summary>
        private string from = null;

        /// <summary>Has command more items? it can be setted by user.</summary>
        private bool hasMore = true;

        /// <summary>Data of Patient entry.</summary>
        private struct PatientData
        {
            /// <summary>Ien of Patient.</summary>
            public readonly string Ien;

            /// <summary>Date when Patient Entry was entered into file.</summary>
            public readonly DateTime DateEntered;

            public PatientData(string ien, DateTime dateEntered)
            {
                Ien = ien;
                DateEntered = dateEntered;
            }
        }
    }
}
