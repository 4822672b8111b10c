using TORSATRA.Utils;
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
    /// same ODBC connection settings, go through the Caché connection (004), joined here once 004
    /// is in the build; until then they have no factory.
    /// </summary>
    public class SessionFactory : ISessionFactory
    {
        public IVistASessionFactory MakeSession(DataRetrievalMethod method)
        {
            return method == DataRetrievalMethod.MDWS ? new MdwsVistASessionFactory() : null;
        }
    }
}
