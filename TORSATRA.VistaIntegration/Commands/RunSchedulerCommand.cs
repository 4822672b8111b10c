/*
 * Runs scheduled VistA data retrieval. Run splits each site's SchedulerData into one task per data
 * type, skips any type and site pair whose earlier task hasn't finished, and hands each new task
 * to the crawler's operation manager. Each task builds query windows from the cached last-run
 * times, runs an Operation over an opened VistA session and turns its progress events into audit
 * entries. A per-site, per-type failure counter in VistaOperationsCache tracks Medications queries
 * that fail with connection-style errors; once it reaches the configured maximum, failures get an
 * extra message and a notification email. Successful or partially successful runs reset the
 * counter and move the stored last-run time forward.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Text;
using System.Threading;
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
using VistASite = TORSATRA.VistaIntegration.Data.VistASite;

namespace TORSATRA.VistaIntegration.Commands
{
    public class RunSchedulerCommand : ICommand
    {
        #region Constants

        /// <summary>
        /// Substrings that mark a Medications failure for counting; matching is a case-sensitive
        /// Contains on the exception message, its inner message or the event's error message.
        /// </summary>
        private const string Mdws_Query_Exception_Text_1 = "A connection attempt failed";
        private const string Mdws_Query_Exception_Text_2 = "[MAP]";
        /// <summary>
        /// Added above the original error text once the failure counter has reached the maximum.
        /// </summary>
        private const string MaxCounterFailed_CustomMessage = "The MDWS query has failed already for the maximum consecutive number of trials. The process is incrementing the start date.";

        #endregion Constants

        #region Fields

        private readonly Crawler crawler;
        /// <summary>
        /// Copied into an array at construction, so later changes to the caller's sequence don't
        /// affect Run.
        /// </summary>
        private SchedulerData[] data;
        /// <summary>
        /// Maps "type_siteId" to the task last created for that pair, with keys compared
        /// case-insensitively; each task's continuation removes its entry, and every access is made
        /// under _syncLock.
        /// </summary>
        private Dictionary<string, Task> runningTasks;

        private static readonly TorsatraLogger Logger = new TorsatraLogger("VistaIntegration RunSchedulerCommand Message: ");
        private static object _syncLock;

        #endregion Fields

        #region Constructors

        public RunSchedulerCommand(Crawler crawler, IEnumerable<SchedulerData> data)
        {
            this.crawler = crawler;
            this.data = data.ToArray();
            runningTasks = new Dictionary<string, Task>(StringComparer.InvariantCultureIgnoreCase);
            _syncLock = new object();
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// This method executes a scheduler
        /// </summary>
        /// <param name="scheduler">The scheduler</param>
        public void Run(Scheduler scheduler)
        {
            for (int i = 0; i < data.Length; i++)
            {
                SchedulerData d = data[i];
                List<VistaDataType> types = Utilities.GetVistaTypes(d.Types).ToList();
                foreach (VistaDataType type in types)
                {
                    // For example, type Vitals at site Id 12 gives "Vitals_12"; a pair whose task
                    // is still running is skipped this round, while a completed or null entry is
                    // replaced below.
                    string key = type + "_" + d.Site.Id;
                    lock (_syncLock)
                    {
                        if (runningTasks.ContainsKey(key))
                        {
                            if(runningTasks[key] != null && !runningTasks[key].IsCompleted)
                            {
                                continue;
                            }
                        }
                    }
                    // Each task gets its own SchedulerData narrowed to this one type.
                    SchedulerData sData = new SchedulerData(d.Site, d.ConnectionInfo, d.SessionFactory, type);
                    // The task is created unstarted; this method doesn't start it but passes it to
                    // RunOperation below.
                    Task t = new Task(() => StartRunSchedulerTask(sData, scheduler));
                    lock (_syncLock)
                    {
                        // The entry is registered before the continuation is attached and the task
                        // is handed off, so it is in place before the task can finish.
                        runningTasks[key] = t;
                    }
                    t.ContinueWith((Task a) =>
                    {
                        lock (_syncLock)
                        {
                            // This reassigns the captured key. When EndRunTask returns the text of
                            // VistaDataType.None, the entry is instead found by matching the
                            // finished task against the dictionary's values.
                            key = crawler.OperationManager.EndRunTask(sData.Site.Id, a);
                            if (key != VistaDataType.None.ToString())
                            {
                                runningTasks.Remove(key);
                            }
                            else if(runningTasks.ContainsValue(a))
                            {
                                key = runningTasks.Where(s => s.Value == a).FirstOrDefault().Key;
                                runningTasks.Remove(key);
                            }
                        }

                        sData = null;
                        // The task is disposed only after its entry has been removed from
                        // runningTasks.
                        a.Dispose();
                    });

                    crawler.OperationManager.RunOperation(d.Site.Id, t, sData.Types);
                }
            }
        }

        private string GetSchedulerInfo(SchedulerData data, Scheduler scheduler)
        {
            return string.Format("site={0} , scheduler={1} , types={2}", data.Site.Name, scheduler.Name, Utilities.ToString(data.Types));
        }

        private void RunOperation(BaseOperation operation, SchedulerData data, Scheduler scheduler)
        {
            // The session is disposed when the operation returns or throws; cancellation comes
            // from the crawler's shared token.
            using (IVistASession session = data.SessionFactory.MakeVistASession(data.Site))
            {
                session.Open(data.ConnectionInfo);
                operation.Run(session, crawler.WriterManagerFactory, crawler.CancellationTokenSource.Token);
            }
        }

        private IList<Parameter> GetParameters(VistASite site, SchedulerData data)
        {
            // Now is cut to the whole minute in UTC and then converted to site time; it ends every
            // window unless it is overridden below.
            DateTime timeNow = DateTime.UtcNow;
            timeNow = Utilities.ConvertToSiteDateTime(site,
                new DateTime(timeNow.Year, timeNow.Month, timeNow.Day, timeNow.Hour, timeNow.Minute, 0));
            IList<VistaOperation> vistaOperations = VistaOperationsCache.Instance.Get(data.Site.Id);
            SiteData siteData = new SiteData(site, vistaOperations);

            // One Parameter per requested type: the start is that type's cached last-run time in
            // site time, and the end is now.
            List<Parameter> result = Utilities.GetVistaTypes(data.Types)
                .Select(s => new Parameter(s, Utilities.ConvertToSiteNullableDateTime(site, siteData[s].LastRunning), timeNow))
                .ToList();

            int tmp = result.FindIndex(p => p.Type == VistaDataType.Vitals);
            if (tmp >= 0)
            {
                // Vitals always query the whole current site day: at 14:37 the window is 00:00
                // today to 00:00 tomorrow, whatever the last run was.
                result[tmp] = new Parameter(VistaDataType.Vitals, timeNow.Date, timeNow.Date.AddDays(1));
            }

            tmp = result.FindIndex(p => p.Type == VistaDataType.Administrations);
            if (tmp >= 0)
            {
                var item = result[tmp];
                // Administrations keep their end but start at midnight of the last-run day, so a
                // last run at 09:15 starts the window at 00:00 that day; with no last run the
                // parameter stays as built.
                if (item.StartDateParam != null)
                {
                    result[tmp] = new Parameter(VistaDataType.Administrations, item.StartDateParam.Value.Date, item.EndDateParam);
                }
            }

            return result;
        }

        private JobLogInfo MakeJobLog(Parameter param, VistASite site, Scheduler schedule, DataRetrievalMethod dataRetrievalMethod)
        {
            JobLogInfo result = AuditUtilities.MakeJobLog(param, site, dataRetrievalMethod);
            result.LaunchType = JobLaunchType.Scheduler;
            result.Details = "Scheduler=" + schedule.Name;
            return result;
        }

        /// <summary>
        /// Records a job log as failed after an exception. For Medications logs whose message or
        /// inner message holds a marker text, it first counts the failure in the cache, or, once
        /// the count has reached the maximum, adds MaxCounterFailed_CustomMessage to the audit
        /// message and sends a notification. Errors raised along the way are logged and not
        /// rethrown.
        /// </summary>
        private void OnJobLogFailed(VistASite site, JobLogInfo jobLog, Exception e)
        {
            try
            {
                string message = e.Message;
                if (jobLog.RetrievedDataType == VistaDataType.Medications 
                    && e != null)
                {
                    if ((!string.IsNullOrEmpty(e.Message) && (e.Message.Contains(Mdws_Query_Exception_Text_1) || e.Message.Contains(Mdws_Query_Exception_Text_2)))
                        || (e.InnerException != null && !string.IsNullOrEmpty(e.InnerException.Message) && (e.InnerException.Message.Contains(Mdws_Query_Exception_Text_1) ||e.InnerException.Message.Contains(Mdws_Query_Exception_Text_2))))
                    {
                        int maxCounterFailed = 0;
                        try
                        {
                            // A missing or non-numeric setting falls back to a maximum of 10.
                            maxCounterFailed = int.Parse(ConfigurationManager.AppSettings["VistaIntegrationJobFailedMaxCount"]);
                        }
                        catch { maxCounterFailed = 10; }
                        IList<VistaOperation> vistaOperations = VistaOperationsCache.Instance.Get(site.Id);
                        VistaOperation vistaOperation = vistaOperations.First(s => s.DataType == jobLog.RetrievedDataType);

                        // With a maximum of 10, counts 0 to 9 are incremented (9 becomes 10 with
                        // no mail); from 10 on the count stays put and each further failure sends
                        // mail.
                        if (vistaOperation != null && vistaOperation.CounterFailed < maxCounterFailed)
                        {
                            vistaOperation.CounterFailed = vistaOperation.CounterFailed + 1;
                            VistaOperationsCache.Instance.Update(vistaOperation);
                        }
                        else if (vistaOperation != null && vistaOperation.CounterFailed >= maxCounterFailed)
                        {
                            StringBuilder errorMessage = new StringBuilder();
                            errorMessage.AppendLine(MaxCounterFailed_CustomMessage);
                            errorMessage.AppendLine(e.Message);
                            message = errorMessage.ToString();
                            SendEmailNotification(jobLog);
                        }
                    }
                }
                AuditUtilities.OperationFailed(site, jobLog, message, e.ToString());
            }
            catch (Exception ex)
            {
                string exMessage = string.Format("Exception on update log faild for jobid {0} :\n{1}", jobLog.Id, ex);
                Logger.LogError(exMessage);
            }
        }

        /// <summary>
        /// Runs on each TypeUpdated event. A success or partial success stores the parameter's end,
        /// converted to UTC, as the type's new last-run time and resets the failure count, so the
        /// next GetParameters starts where this run stopped.
        /// </summary>
        private void UpdateVistAOperationData(VistASite site, ParameterEventArgs eventArgs)
        {
            if (eventArgs.State == ParameterEventArgs.OperationState.Sucesseded
                || eventArgs.State == ParameterEventArgs.OperationState.PartiallySucceeded)
            {
                var dateTime = Utilities.ConvertToUtcNullableDateTime(site, eventArgs.Parameter.EndDateParam);
                VistaOperation vistaOperation = new VistaOperation
                {
                    DataType = eventArgs.Parameter.Type,
                    LastRunning = dateTime,
                    VistaSiteId = site.Id,
                    CounterFailed = 0
                };
                VistaOperationsCache.Instance.Update(vistaOperation);
            }
            else if (eventArgs.State == ParameterEventArgs.OperationState.Failed
                && eventArgs.Parameter.Type == VistaDataType.Medications
                && !string.IsNullOrEmpty(eventArgs.ErrorMessage))
            {
                // The same marker-text failures counted in OnJobLogFailed are counted here, up to
                // the maximum; this path adds no message and sends no mail.
                if (eventArgs.ErrorMessage.Contains(Mdws_Query_Exception_Text_1) || eventArgs.ErrorMessage.Contains(Mdws_Query_Exception_Text_2))
                {
                    int maxCounterFailed = 0;
                    try
                    {
                        maxCounterFailed = int.Parse(ConfigurationManager.AppSettings["VistaIntegrationJobFailedMaxCount"]);
                    }
                    catch
                    {
                        maxCounterFailed = 10;
                    }
                    IList<VistaOperation> vistaOperations = VistaOperationsCache.Instance.Get(site.Id);
                    VistaOperation vistaOperation = vistaOperations.First(s => s.DataType == eventArgs.Parameter.Type);
                    if (vistaOperation != null && vistaOperation.CounterFailed < maxCounterFailed)
                    {
                        vistaOperation.CounterFailed = vistaOperation.CounterFailed + 1;
                        VistaOperationsCache.Instance.Update(vistaOperation);
                    }
                }
            }
        }

        /// <summary>
        /// Handles both TypeUpdating and TypeUpdated. For a failed Medications event whose count
        /// has already reached the maximum, it rewrites eventArgs.ErrorMessage on the args object
        /// itself and sends a notification; unlike the counting paths, this check ignores the
        /// message text.
        /// </summary>
        private void UpdateAuditData(VistASite site, Scheduler scheduler, DataRetrievalMethod retrievalMethod, ParameterEventArgs eventArgs)
        {
            JobLogInfo jobLog = null;
            if (eventArgs.State == ParameterEventArgs.OperationState.Failed
                && eventArgs.Parameter.Type == VistaDataType.Medications)
            {
                int maxCounterFailed = 0;
                try
                {
                    maxCounterFailed = int.Parse(ConfigurationManager.AppSettings["VistaIntegrationJobFailedMaxCount"]);
                }
                catch { maxCounterFailed = 10; }
                IList<VistaOperation> vistaOperations = VistaOperationsCache.Instance.Get(site.Id);
                VistaOperation vistaOperation = vistaOperations.First(s => s.DataType == eventArgs.Parameter.Type);

                if (vistaOperation != null && vistaOperation.CounterFailed >= maxCounterFailed)
                {
                    StringBuilder errorMessage = new StringBuilder();
                    errorMessage.AppendLine(MaxCounterFailed_CustomMessage);
                    errorMessage.AppendLine(eventArgs.ErrorMessage);
                    eventArgs.ErrorMessage = errorMessage.ToString();

                    jobLog = MakeJobLog(eventArgs.Parameter, site, scheduler, retrievalMethod);
                    SendEmailNotification(jobLog);
                }
            }

            // Otherwise a plain job log is built, and the audit receives the arguments, rewritten
            // or not.
            if (jobLog == null)
            {
                jobLog = MakeJobLog(eventArgs.Parameter, site, scheduler, retrievalMethod);
            }
            AuditUtilities.OperationUpdated(site, jobLog, eventArgs);
        }

        /// <summary>
        /// Compares only by count and by type, ignoring order and dates. With duplicates, [A, A]
        /// against [A, B] still counts as equal, because only the types in first are looked up in
        /// second.
        /// </summary>
        private static bool SameParameters(IList<Parameter> first, IList<Parameter> second)
        {
            if (first.Count != second.Count) return false;

            foreach (Parameter par in first)
            {
                if (second.FirstOrDefault(s => s.Type == par.Type) == null)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// This method starts to create the operations and define the
        /// parameters used to initialize the Operation.
        /// </summary>
        private void StartRunSchedulerTask(SchedulerData data, Scheduler scheduler)
        {
            // Declared outside the try so the catch can tell whether the failure came before the
            // operation existed.
            BaseOperation operation = null;
            VistASite site = data.Site;
            try
            {
                IList<Parameter> parameters = GetParameters(site, data);
                foreach (Parameter param in parameters)
                {
                    param.JobLaunchType = JobLaunchType.Scheduler;
                }

                operation = new Operation(site, parameters);
                operation.TypeUpdating += (s, e) =>
                {
                    UpdateAuditData(site, scheduler, data.SessionFactory.RetrievalMethod, e);
                };

                // TypeUpdated gets two handlers: the audit update is attached first, then the
                // last-run and counter update.
                operation.TypeUpdated += (s, e) =>
                {
                    UpdateAuditData(site, scheduler, data.SessionFactory.RetrievalMethod, e);
                };

                operation.TypeUpdated += (s, e) =>
                {
                    UpdateVistAOperationData(site, e);
                };

                RunOperation(operation, data, scheduler);
            }
            catch (Exception e)
            {
                // If the failure came before the Operation was built, for example in
                // GetParameters, only the log entry below is written. Otherwise a new job log is
                // made for each parameter, and those whose status is Executing go to
                // OnJobLogFailed.
                Dictionary<Parameter, JobLogInfo> jobLogs = operation == null ? null : operation.Parameters.ToDictionary(
                    p => p,
                    p => MakeJobLog(p, site, scheduler, data.SessionFactory.RetrievalMethod));
                Logger.LogError(string.Format("Run on scheduler task exception for {0}:\n{1}", GetSchedulerInfo(data, scheduler), e));
                if (jobLogs != null)
                {
                    jobLogs
                        .Values
                        .Where(s => s.Status == JobStatus.Executing)
                        .ForEach(j => OnJobLogFailed(site, j, e));
                }
            }
        }

        /// <summary>
        /// Sends the repeated-failure mail through the SmtpHost setting on port 25. A missing or
        /// empty To or From setting is logged and nothing is sent; a send failure is logged and not
        /// rethrown, so callers go on with auditing.
        /// </summary>
        private void SendEmailNotification(JobLogInfo jobLog)
        {
            string from = string.Empty;
            string to = string.Empty;
            string subject = string.Empty;
            string body = string.Empty;

            try
            {
                to = ConfigurationManager.AppSettings["VistaIntegrationJobFailedNotificationEmailTo"];
                if (String.IsNullOrEmpty(to))
                {
                    Logger.LogError("The destination email address used to notify in case of repeated job failing is empty");
                    return;
                }
            }
            catch (Exception ex)
            {
                Logger.LogError(string.Format("The destination email address used to notify in case of repeated job failing is not specified. {0}", ex));
                return;
            }

            try
            {
                from = ConfigurationManager.AppSettings["VistaIntegrationJobFailedNotificationEmailFrom"];
                if (String.IsNullOrEmpty(from))
                {
                    Logger.LogError("The source email address used to notify in case of repeated job failing is empty");
                    return;
                }
            }
            catch (Exception ex)
            {
                Logger.LogError(string.Format("The source email address used to notify in case of repeated job failing is not specified. {0}", ex));
                return;
            }

            subject = string.Format("The Background Processor for operation {0} and site {1} has repeatedly failed to succeed", Utilities.ToString(jobLog.RetrievedDataType), jobLog.VistaName);

            body = string.Format("The Background Processor for operation {0} and site {1} has repeatedly failed to succeed. The DateTime interval used was between {2} and {3}",
                Utilities.ToString(jobLog.RetrievedDataType), jobLog.VistaName, jobLog.QueryStartDate, jobLog.QueryEndDate);

            try
            {
                SendMail.Execute(from, to, subject, body, ConfigurationManager.AppSettings["SmtpHost"], 25, null);
            }
            catch (Exception ex)
            {
                Logger.LogError(string.Format("The job failing email could not be sent. {0}", ex));
            }
        }

        #endregion Methods
    }
}
