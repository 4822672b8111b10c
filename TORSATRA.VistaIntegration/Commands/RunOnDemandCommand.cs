/*
 * Starts on-demand VistA retrieval for a site. Run splits the requested type flags into single
 * types. For each type it builds an Operation over that type's parameters and hands an unstarted
 * Task to the crawler's OperationManager. When the task body runs, it marks every parameter as a
 * manual launch and forwards the operation's TypeUpdating and TypeUpdated events to audit job
 * logs. It then opens a VistA session and runs the operation with the crawler's writer factory and
 * shared cancellation token. A failure is logged and recorded as failed job logs for the
 * parameters whose logs are still waiting.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using TORSATRA.DataContracts;
using TORSATRA.Schedulers;
using TORSATRA.Utils;
using TORSATRA.VistaIntegration.Audit;
using TORSATRA.VistaIntegration.Data;
using TORSATRA.VistaIntegration.Exceptions;
using TORSATRA.VistaIntegration.Operations;
using TORSATRA.VistaIntegration.Operations.Concrete;
using TORSATRA.VistaIntegration.VistA;
using TORSATRA.VistaWorker2.Writer.Exceptions;
using VistASite = TORSATRA.VistaIntegration.Data.VistASite;

namespace TORSATRA.VistaIntegration.Commands
{
    public class RunOnDemandCommand
    {
        private readonly TorsatraLogger Logger = new TorsatraLogger("VistaIntegration RunOnDemandCommand Message:");
        private readonly Crawler crawler;
        private readonly IVistASessionFactory sessionFactory;

        public RunOnDemandCommand(Crawler crawler, IVistASessionFactory sessionFactory)
        {
            this.sessionFactory = sessionFactory;
            this.crawler = crawler;
        }

        public bool Succes { get; private set; }

        public string ErrorMessage { get; private set; }

        private IList<Parameter> GetParameters(VistaDataType types, DateTime? startDate, DateTime? endDate)
        {
            var param = Utilities.GetVistaTypes(types).Select(s => new Parameter(s, startDate, endDate)).ToList();
            return param;
        }

        public void Run(VistASite vistASite, VistAConnectionInfo connection, VistaDataType types, DateTime? startDate,
                        DateTime? endDate)
        {
            // Each single type gets its own operation, task and RunOperation call, keyed by site
            // id and type.
            var list = Utilities.GetVistaTypes(types).ToList();
            foreach (var t in list)
            {
                IList<Parameter> parameters = GetParameters(t, startDate, endDate);

                var operation = new Operation(vistASite, parameters);
                // Run never calls Start itself; the task is passed unstarted to RunOperation
                // below.
                var task = new Task(() => StartRunOnDemandTaskAction(operation, vistASite, connection));
                // The continuation reports the finished task to OperationManager under the site id
                // and then disposes it, whatever way the task ended.
                task.ContinueWith(k =>
                    {
                        crawler.OperationManager.EndRunTask(vistASite.Id, k);
                        k.Dispose();
                    });
                crawler.OperationManager.RunOperation(vistASite.Id, task, t);
            }

            // Succes only means every type was handed to OperationManager; how each task went is
            // recorded through the audit job logs.
            Succes = true;
        }

        private JobLogInfo MakeJobLog(Parameter param, VistASite site)
        {
            var log = AuditUtilities.MakeJobLog(param, site, sessionFactory.RetrievalMethod);
            log.LaunchType = JobLaunchType.Manual;
            return log;
        }

        /// <summary>
        /// Exceptions from the audit update are logged and swallowed, so one failing log does not
        /// stop the remaining waiting logs from being marked failed.
        /// </summary>
        private void OnJobLogFaild(VistASite site, JobLogInfo jobLog, Exception e)
        {
            try
            {
                AuditUtilities.OperationFailed(site, jobLog, e.Message, e.ToString());
            }
            catch (Exception k)
            {
                var message = string.Format("Exception on update log failed for job id {0} :\n{1}", jobLog.Id, k);
                Logger.LogError(message);
            }
        }

        private void RunOperation(BaseOperation operation, VistASite vistASite, VistAConnectionInfo connectionInfo)
        {
            using (IVistASession session = sessionFactory.MakeVistASession(vistASite))
            {
                session.Open(connectionInfo);

                operation.Run(session, crawler.WriterManagerFactory, crawler.CancellationTokenSource.Token);
            }
        }

        private void UpdateAuditData(VistASite site, ParameterEventArgs eventArgs)
        {
            JobLogInfo jobLog = MakeJobLog(eventArgs.Parameter, site);
            AuditUtilities.OperationUpdated(site, jobLog, eventArgs);
        }

        /// <summary>
        /// Parameters are set to Manual before running because BaseOperation applies its automatic
        /// date-window adjustments only to Automatic parameters; manual runs keep the caller's
        /// start and end dates.
        /// </summary>
        private void StartRunOnDemandTaskAction(BaseOperation operation, VistASite vistASite,
                                                VistAConnectionInfo connectionInfo)
        {
            try
            {
                foreach (var p in operation.Parameters)
                {
                    p.JobLaunchType = JobLaunchType.Manual;
                }

                operation.TypeUpdating += (s, e) => UpdateAuditData(vistASite, e);
                operation.TypeUpdated += (s, e) => UpdateAuditData(vistASite, e);

                RunOperation(operation, vistASite, connectionInfo);
            }
            catch (Exception e)
            {
                var message = string.Format("Run on demand task exception for {0} :\n{1}", operation, e);
                Logger.LogError(message);

                // Job logs are rebuilt per parameter, and only those reported in Waiting status
                // are marked failed, leaving logs in any other status untouched.
                IDictionary<Parameter, JobLogInfo> list = operation.Parameters
                    .ToDictionary(p => p, p => MakeJobLog(p, vistASite));
                if (list != null)
                    list.Values.Where(s => s.Status == JobStatus.Waiting).ForEach(j => OnJobLogFaild(vistASite, j, e));
            }
        }
    }
}
