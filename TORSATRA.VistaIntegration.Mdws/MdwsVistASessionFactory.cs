/*
 * Supplies MDWS sessions: reports MDWS as its retrieval method and returns a new, unopened
 * MdwsVistASession for the given site on each call.
 */
using TORSATRA.Utils;
using TORSATRA.VistaIntegration.Data;
using TORSATRA.VistaIntegration.VistA;

namespace TORSATRA.VistaIntegration.Mdws
{
    public class MdwsVistASessionFactory : IVistASessionFactory
    {
        public DataRetrievalMethod RetrievalMethod
        {
            get
            {
                return DataRetrievalMethod.MDWS;
            }
        }

        public IVistASession MakeVistASession(VistASite site)
        {
            return new MdwsVistASession(site);
        }
    }
}
