/*
 * Forwards each of the three operations unchanged to the channel that ClientBase creates. Every
 * argument reaches the service in the order given, and each reply, fault included, returns to the
 * caller as it came.
 */
using System.ServiceModel;

namespace Mdws2ORM.QuerySvcService
{
    /// <summary>Client of the MDWS query service, bound by the QuerySvcService.QuerySvcSoap client endpoint.</summary>
    public class QuerySvcSoapClient : ClientBase<QuerySvcSoap>, QuerySvcSoap
    {
        /// <summary>
        /// With no arguments, ClientBase takes its binding and address from the application
        /// configuration.
        /// </summary>
        public QuerySvcSoapClient()
        {
        }

        public UserTO visitSite(string pwd, string sitecode, string mySitecode, string myName, string myDUZ, string mySSN, string context)
        {
            return Channel.visitSite(pwd, sitecode, mySitecode, myName, myDUZ, mySSN, context);
        }

        public TaggedTextArray disconnect()
        {
            return Channel.disconnect();
        }

        public TextArray ddrLister(string file, string iens, string fields, string flags, string maxrex, string from, string part, string xref, string screen, string identifier)
        {
            return Channel.ddrLister(file, iens, fields, flags, maxrex, from, part, xref, screen, identifier);
        }
    }
}
