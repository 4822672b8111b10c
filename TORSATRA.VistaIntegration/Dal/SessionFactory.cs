using TORSATRA.Utils;
using TORSATRA.VistaIntegration.Cache;
using TORSATRA.VistaIntegration.Mdws;

namespace TORSATRA.VistaIntegration.Dal
{
    /// <summary>Gives the factory of VistA sessions of a retrieval method.</summary>
    public interface ISessionFactory
    {
        IVistASessionFactory MakeSession(DataRetrievalMethod method);
    }

    /// <summary>
    /// MDWS sessions go through the MDWS query service. ODBC sessions, and RPC ones that read the
    /// same ODBC connection settings, go through the Caché connection (004).
    /// </summary>
    public class SessionFactory : ISessionFactory
    {
        public IVistASessionFactory MakeSession(DataRetrievalMethod method)
        {
            if (method == DataRetrievalMethod.MDWS)
                return new MdwsVistASessionFactory();
            if (method == DataRetrievalMethod.ODBC || method == DataRetrievalMethod.RPC)
                return new CacheVistASessionFactory();
            return null;
        }
    }
}
