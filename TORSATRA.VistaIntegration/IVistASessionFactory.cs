using TORSATRA.Utils;
using TORSATRA.VistaIntegration.Data;
using TORSATRA.VistaIntegration.VistA;

namespace TORSATRA.VistaIntegration
{
    /// <summary>
    /// Makes unopened sessions to a VistA site for one retrieval method.
    /// </summary>
    public interface IVistASessionFactory
    {
        DataRetrievalMethod RetrievalMethod { get; }

        IVistASession MakeVistASession(VistASite site);
    }
}
