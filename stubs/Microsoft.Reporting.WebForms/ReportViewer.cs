// Stand-in for the report viewer's local (RDLC) report renderer, which is not available on
// these machines. It is not a report engine: Render writes the rows of the report's data source
// as a plain HTML table (which word processors open), with the columns the RDLC file names for
// that data set. Only the members that the TORSATRA facade calls are here.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Security;
using System.Text;
using System.Web;
using System.Xml.Linq;

namespace Microsoft.Reporting.WebForms
{
    public enum ProcessingMode
    {
        Local,
        Remote
    }

    public class ReportViewer
    {
        public ReportViewer()
        {
            LocalReport = new LocalReport();
        }

        public ProcessingMode ProcessingMode { get; set; }

        public LocalReport LocalReport { get; private set; }
    }

    public class ReportDataSource
    {
        public ReportDataSource(string name, object value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; set; }

        public object Value { get; set; }
    }

    public class ReportDataSourceCollection : Collection<ReportDataSource>
    {
    }

    public class Warning
    {
        public string Message { get; set; }
    }

    public class LocalReport
    {
        public LocalReport()
        {
            DataSources = new ReportDataSourceCollection();
        }

        /// <summary>The RDLC file, relative to the program's folder; URL-encoded names are decoded.</summary>
        public string ReportPath { get; set; }

        public ReportDataSourceCollection DataSources { get; private set; }

        /// <summary>
        /// Does nothing in this stub, whereas the library sets the permissions that report
        /// expressions get in their sandbox.
        /// </summary>
        public void SetBasePermissionsForSandboxAppDomain(PermissionSet permissions)
        {
        }

        /// <summary>
        /// Ignores format and deviceInfo and always returns HTML tables of the data sets' rows,
        /// labelled as a Word document (application/msword, extension doc), unlike the library,
        /// which renders the report in the requested format.
        /// </summary>
        public byte[] Render(string format, string deviceInfo, out string mimeType, out string encoding, out string fileNameExtension, out string[] streams, out Warning[] warnings)
        {
            var path = HttpUtility.UrlDecode(ReportPath);
            if (!Path.IsPathRooted(path))
                path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, path);
            var report = XDocument.Load(path);
            var html = new StringBuilder("<html><body>");
            foreach (var dataSet in report.Descendants().Where(e => e.Name.LocalName == "DataSet"))
            {
                var source = DataSources.FirstOrDefault(d => d.Name == (string)dataSet.Attribute("Name"));
                if (source == null)
                    continue;
                var fields = dataSet.Descendants().Where(e => e.Name.LocalName == "Field")
                    .Select(f => new { Name = (string)f.Attribute("Name"), Member = f.Elements().First(e => e.Name.LocalName == "DataField").Value })
                    .ToList();
                html.Append("<table border=\"1\"><tr>");
                foreach (var field in fields)
                    html.Append("<th>").Append(HttpUtility.HtmlEncode(field.Name)).Append("</th>");
                html.Append("</tr>");
                foreach (var row in (IEnumerable)source.Value)
                {
                    html.Append("<tr>");
                    foreach (var field in fields)
                    {
                        var property = row.GetType().GetProperty(field.Member);
                        var value = property == null ? null : property.GetValue(row, null);
                        html.Append("<td>").Append(HttpUtility.HtmlEncode(Convert.ToString(value))).Append("</td>");
                    }
                    html.Append("</tr>");
                }
                html.Append("</table>");
            }
            html.Append("</body></html>");

            mimeType = "application/msword";
            encoding = "utf-8";
            fileNameExtension = "doc";
            streams = new string[0];
            warnings = new Warning[0];
            return Encoding.UTF8.GetBytes(html.ToString());
        }
    }
}
