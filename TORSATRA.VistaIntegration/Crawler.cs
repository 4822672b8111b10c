using System.Linq;
using System.Threading;
using TORSATRA.Schedulers.Managers;
using TORSATRA.VistaIntegration.Commands;
using TORSATRA.VistaIntegration.Dal;
using TORSATRA.VistaIntegration.Dal.Schedulers;
using TORSATRA.VistaIntegration.Managers;
using TORSATRA.VistaIntegration.Managers.Implementation;
using TORSATRA.VistaWorker2.Writer;
using TORSATRA.VistaWorker2.Writer.Implementation;

namespace TORSATRA.VistaIntegration
{
    /// <summary>
    /// The VistA import engine: the scheduled imports of the configured sites (one
    /// RunSchedulerCommand per job calendar), the operation manager that runs every import task
    /// and the writers the imports write with. Stop cancels the imports still running.
    /// </summary>
    public class Crawler
    {
        public Crawler()
        {
            OperationManager = new OperationManager();
            WriterManagerFactory = new WriterManagerFactory();
            CancellationTokenSource = new CancellationTokenSource();
        }

        public IOperationManager OperationManager { get; private set; }

        public IWriterManagerFactory WriterManagerFactory { get; private set; }

        public CancellationTokenSource CancellationTokenSource { get; private set; }

        public void Start()
        {
            RefreshCommands();
        }

        public void Stop()
        {
            SchedulerManager.Instance.RemoveCommands<RunSchedulerCommand>();
            CancellationTokenSource.Cancel();
        }

        /// <summary>Schedules the imports of the sites as configured now, replacing those scheduled before.</summary>
        public void RefreshCommands()
        {
            var dal = new SchedulerDal(new SessionFactory());
            SchedulerManager.Instance.SetCommands(dal.GetSchedulersCommand()
                .ToDictionary(c => c.SchedulerId, c => new RunSchedulerCommand(this, c.schedulerData)));
        }
    }
}
