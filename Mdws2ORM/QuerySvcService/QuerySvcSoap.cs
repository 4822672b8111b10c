using System.ServiceModel;

namespace Mdws2ORM.QuerySvcService
{
    /// <summary>
    /// The MDWS query service: a visit of a VistA site for this HTTP session, then FileMan DDR
    /// lister reads. A call that fails on the VistA side answers with a fault, not an exception.
    /// </summary>
    [ServiceContract(Namespace = "http://mdws/QuerySvc", ConfigurationName = "QuerySvcService.QuerySvcSoap")]
    public interface QuerySvcSoap
    {
        /// <summary>Connects this session to the VistA site `sitecode` as the visitor user described by the other arguments.</summary>
        [OperationContract]
        UserTO visitSite(string pwd, string sitecode, string mySitecode, string myName, string myDUZ, string mySSN, string context);

        [OperationContract]
        TaggedTextArray disconnect();

        /// <summary>
        /// FileMan LIST^DIC over the DDR broker: entries of `file` (under the parent `iens` for a
        /// sub-file) in the order of index `xref`, starting after `from`, at most `maxrex`, whose
        /// index value starts with `part`. One packed line "IEN^value^value..." per entry.
        /// </summary>
        [OperationContract]
        TextArray ddrLister(string file, string iens, string fields, string flags, string maxrex, string from, string part, string xref, string screen, string identifier);
    }

    public class FaultTO
    {
        public string message { get; set; }
    }

    public class UserTO
    {
        public FaultTO fault { get; set; }
    }

    public class TaggedTextArray
    {
        public FaultTO fault { get; set; }
    }

    public class TextArray
    {
        public FaultTO fault { get; set; }
        public string[] text { get; set; }
    }
}
