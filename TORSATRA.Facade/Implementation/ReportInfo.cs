/*
 * Describes one report by name, RDL path and name/value parameters. It builds the viewer URL,
 * which carries those values in encrypted, URL-encoded form, and copies itself through Clone.
 */
using System.Collections.Generic;
using TORSATRA.Facade.Data;
using MinoTia.Mapper;
using System;
using System.Web;

namespace TORSATRA.Facade.Implementation
{
    public class ReportInfo :IReportInfo
    {
        #region ctor

        public ReportInfo()
        {
            
        }


        #endregion

        #region Properties
        /// <summary>
        /// Name of the report
        /// </summary>
        public string Name
        {
            get;
            set;
        }
        /// <summary>
        /// Path of the RDL report
        /// </summary>
        public string Path
        {
            get;
            set;
        }

        [IgnoreMap]
        public string Url
        {
            // Rebuilt on every read: a default ReportUtil receives Name, Path and a copy of
            // Parameters, and is then encrypted, URL-encoded and appended as the query string. A
            // null Name throws at the Contains check.
            get
            {
                ReportUtil reportMetaData = ReportUtil.CreateDefaultInstance();
                reportMetaData.ReportName = Name;
                reportMetaData.ReportPath = Path;
                // Cleared so that only this report's parameters reach the encrypted payload; a
                // null Parameters leaves the set empty.
                reportMetaData.Parameters.Clear();
                if (Parameters != null)
                {
                    foreach (var param in Parameters)
                    {
                        reportMetaData.Parameters.Add(param.Key, param.Value);
                    }
                }

                string param2 = ReportUtil.Encrypt(reportMetaData);
                param2 = HttpUtility.UrlEncode(param2);
                param2 = "?" + param2;
                // Case-sensitive substring match, so any name containing this text is sent to the
                // evacuation viewer page.
                if (Name.Contains("Emergency Management Report"))
                {
                    return "/Reporting/EvacuationPatientReportViewer.aspx" + param2;
                }
                else
                {
                    return "/Reporting/ReportViewer.aspx" + param2;
                }
            }
        }
        /// <summary>
        /// Report parameters info. The collection of parameter name and the parameter value.
        /// </summary>
        public Dictionary<string, string> Parameters
        {
            get;
            set;
        }

        #endregion
        public IReportInfo Clone()
        {
            // Parameters gets a new dictionary, so editing the clone's entries leaves the original
            // untouched; a null dictionary stays null.
            return new ReportInfo
            {
                Name = this.Name,
                Path = this.Path,
                Parameters = Parameters == null ? null : new Dictionary<string, string>(Parameters)
            };
        }
    }
}
