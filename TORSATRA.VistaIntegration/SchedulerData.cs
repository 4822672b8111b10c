/*
 * Holds the site, its connection info, its session factory and the data types to retrieve, so they
 * can be passed around together. All values are set once in the constructor.
 */
using TORSATRA.VistaIntegration.VistA;
using TORSATRA.Utils;
using TORSATRA.VistaIntegration.Data;

namespace TORSATRA.VistaIntegration
{
    public class SchedulerData
    {
        public SchedulerData(VistASite site, VistAConnectionInfo connectionInfo, 
            IVistASessionFactory sessionFactory, VistaDataType types)
        {
            Site = site;
            Types = types;
            SessionFactory = sessionFactory;
            ConnectionInfo = connectionInfo;
        }
         
        public VistaDataType Types { get; private set; }
        public IVistASessionFactory SessionFactory { get; private set; }
        public VistAConnectionInfo ConnectionInfo { get; private set; }
        public VistASite Site { get; private set; }
    }
}
