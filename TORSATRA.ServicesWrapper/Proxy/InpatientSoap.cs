/*
 * WCF client for a single SOAP operation. The public GetLevelOfCareBySite wraps its two arguments
 * in a request message, sends it through the explicit interface member over the client's channel,
 * and unwraps the result.
 */
using System.ServiceModel;
using System.ServiceModel.Channels;

namespace TORSATRA.ServicesWrapper.Proxy
{
    /// <summary>The Numi inpatient exchange service (SOAP 1.1, XML serialized).</summary>
    [ServiceContract(Namespace = "http://NumiExchange/", ConfigurationName = "TORSATRA.ServicesWrapper.Proxy.InpatientSoap")]
    public interface InpatientSoap
    {
        /// <summary>
        /// ReplyAction "*" accepts a reply with any action, and SupportFaults lets SOAP faults be
        /// read with the XmlSerializer as well.
        /// </summary>
        [OperationContract(Action = "http://NumiExchange/GetLevelOfCareBySite", ReplyAction = "*")]
        [XmlSerializerFormat(SupportFaults = true)]
        GetLevelOfCareBySiteResponse GetLevelOfCareBySite(GetLevelOfCareBySiteRequest request);
    }

    public partial class InpatientSoapClient : ClientBase<InpatientSoap>, InpatientSoap
    {
        /// <summary>
        /// The binding and address come from the named endpoint element in the configuration.
        /// </summary>
        public InpatientSoapClient(string endpointConfigurationName)
            : base(endpointConfigurationName)
        {
        }

        public InpatientSoapClient(Binding binding, EndpointAddress remoteAddress)
            : base(binding, remoteAddress)
        {
        }

        /// <summary>
        /// Explicit, so callers can reach the message-level form only through the interface.
        /// </summary>
        GetLevelOfCareBySiteResponse InpatientSoap.GetLevelOfCareBySite(GetLevelOfCareBySiteRequest request)
        {
            return base.Channel.GetLevelOfCareBySite(request);
        }

        /// <summary>The level-of-care records of the sites of a comma-separated list of site codes.</summary>
        public ExchangeItem GetLevelOfCareBySite(ExchangeAuthentication ExchangeAuthentication, string SiteCode)
        {
            GetLevelOfCareBySiteRequest request = new GetLevelOfCareBySiteRequest(ExchangeAuthentication, SiteCode);
            return ((InpatientSoap)this).GetLevelOfCareBySite(request).GetLevelOfCareBySiteResult;
        }
    }
}
