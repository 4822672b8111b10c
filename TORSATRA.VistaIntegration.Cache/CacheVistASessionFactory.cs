/*
 * Each call creates a new, unopened CacheVistASession for the given site, which the caller must
 * open, and the factory reports ODBC as its retrieval method.
 */
using TORSATRA.VistaIntegration.VistA;
using Uti = TORSATRA.Utils;

namespace TORSATRA.VistaIntegration.Cache
{
    /// <summary>
    /// Creates CacheVistASession.
    /// </summary>
    public class CacheVistASessionFactory : IVistASessionFactory
    {
        public IVistASession MakeVistASession(TORSATRA.VistaIntegration.Data.VistASite site)
        {
            return new CacheVistASession(site);
        }

        public Uti.DataRetrievalMethod RetrievalMethod
        {
            get { return Uti.DataRetrievalMethod.ODBC; }
        }
    }
}
