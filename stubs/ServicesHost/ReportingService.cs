// Stand-in for the reporting service (IReportingService). It holds the folders and reports of a
// reporting server and the server's address, loaded at start from data/reports.xml, and answers
// with the tree below the path asked for.
using System;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.Xml.Linq;
using MinoTia.RS.DataContracts;
using TORSATRA.ServicesWrapper.BMService;

namespace ServicesHost
{
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, IncludeExceptionDetailInFaults = true)]
    public class ReportingService : IReportingService
    {
        private readonly XElement reports;

        public ReportingService(string dataFolder)
        {
            reports = XElement.Load(Path.Combine(dataFolder, "reports.xml"));
        }

        public ReportsTree GetReports(string rootPath)
        {
            var root = reports.Descendants().FirstOrDefault(e => (string)e.Attribute("Path") == rootPath);
            if (root == null)
                throw new FaultException("There is no folder or report at " + rootPath + ".");
            return new ReportsTree { Root = ToNode(root) };
        }

        public Uri GetReportingServerURL()
        {
            return new Uri((string)reports.Attribute("ServerUrl"));
        }

        /// <summary>A Folder element becomes a node with its children, a Report element a leaf.</summary>
        private static ReportsTree.Node ToNode(XElement element)
        {
            return new ReportsTree.Node
            {
                Name = (string)element.Attribute("Name"),
                Path = (string)element.Attribute("Path"),
                Lnk = element.Name == "Folder" ? element.Elements().Select(ToNode).ToList() : null
            };
        }
    }
}
