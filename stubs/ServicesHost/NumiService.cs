// Stand-in for the Numi inpatient exchange service (InpatientSoap). It holds the accepted
// authentication ids and the level-of-care records of each site, loaded at start from
// data/numi.xml, and answers GetLevelOfCareBySite with the records of the sites asked for.
using System;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.Xml.Linq;
using TORSATRA.ServicesWrapper.Proxy;

namespace ServicesHost
{
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, IncludeExceptionDetailInFaults = true)]
    public class NumiService : InpatientSoap
    {
        private readonly XElement numi;

        public NumiService(string dataFolder)
        {
            numi = XElement.Load(Path.Combine(dataFolder, "numi.xml"));
        }

        public GetLevelOfCareBySiteResponse GetLevelOfCareBySite(GetLevelOfCareBySiteRequest request)
        {
            var id = request.ExchangeAuthentication == null ? Guid.Empty : request.ExchangeAuthentication.AuthenticationID;
            if (id == Guid.Empty)
                id = AuthenticationIdOfHeader();
            if (!numi.Elements("Client").Any(c => (Guid)c.Attribute("AuthenticationID") == id))
                return new GetLevelOfCareBySiteResponse(new ExchangeItem { Message = "The authentication id " + id + " is not known." });

            var sites = (request.SiteCode ?? string.Empty).Split(',').Select(s => s.Trim()).ToList();
            var records = numi.Elements("Site").Where(s => sites.Contains((string)s.Attribute("Code")))
                .SelectMany(s => s.Elements("LevelOfCare").Select(r => new ExchangeLevelOfCare
                {
                    SiteCode = (string)s.Attribute("Code"),
                    PatientSsn = (string)r.Attribute("Ssn"),
                    LevelOfCare = (byte?)(int?)r.Attribute("Level"),
                    AssignmentDate = (DateTime?)r.Attribute("AssignmentDate")
                })).ToArray();
            return new GetLevelOfCareBySiteResponse(new ExchangeItem { LevelOfCareArray = records });
        }

        /// <summary>
        /// Mono's WCF client writes message headers with the data contract serializer (the
        /// generated class's field names) even under XmlSerializerFormat, so the id is read from
        /// the header as it arrived.
        /// </summary>
        private static Guid AuthenticationIdOfHeader()
        {
            var headers = OperationContext.Current.IncomingMessageHeaders;
            int index = headers.FindHeader("ExchangeAuthentication", "http://NumiExchange/");
            if (index < 0)
                return Guid.Empty;
            var header = XElement.Load(headers.GetReaderAtHeader(index));
            var id = header.Elements().FirstOrDefault(e => e.Name.LocalName == "AuthenticationID" || e.Name.LocalName == "authenticationIDField");
            return id == null ? Guid.Empty : new Guid(id.Value);
        }
    }
}
