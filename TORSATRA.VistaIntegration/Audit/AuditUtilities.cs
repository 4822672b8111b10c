/*
 * Creates and saves job log records for data retrieval jobs run against a VistA site. MakeJobLog
 * builds a record in the Running state. OperationUpdated and OperationFailed then fill in status,
 * end time, error text and details. Each sends the record through the bed manager operations
 * client: it is added when its id is 0 and updated otherwise. OperationUpdated keeps the stored id
 * and start date on the ParameterEventArgs between calls, so the same event args object must be
 * passed to every call for one job. SetDetails builds the summary text for finished states.
 */
using System;
using System.Linq;
using System.Text;
using TORSATRA.DataContracts;
using System.Data.SqlClient;
using TORSATRA.VistaIntegration.Data;
using TORSATRA.Utils;
using TORSATRA.VistaIntegration.Operations;
using TORSATRA.ServicesWrapper.BMService;
using TORSATRA.VistaWorker2.Writer.Exceptions;
using VistASite = TORSATRA.VistaIntegration.Data.VistASite;

namespace TORSATRA.VistaIntegration.Audit
{
    static class AuditUtilities
    {
        /// <summary>
        /// Makes the log for a job
        /// </summary>
        public static JobLogInfo MakeJobLog(Parameter param, VistASite site, DataRetrievalMethod dataRetrievalMethod)
        {
            // StartDate is converted to the site's local time. The query dates are only relabelled
            // as UTC by SpecifyKind, not converted. Id is not assigned here.
            return new JobLogInfo()
            {
                StartDate = Utilities.ConvertToSiteDateTime(site, DateTime.UtcNow),
                EndDate = null,
                RetrievedDataType = param.Type,
                Status = JobStatus.Running,
                VistaId = site.Id,
                VistaName = site.Name,
                RetrievalMethod = dataRetrievalMethod,
                QueryStartDate = param.StartDateParam == null ? (DateTime?)null : DateTime.SpecifyKind(param.StartDateParam.Value, DateTimeKind.Utc),
                QueryEndDate = param.EndDateParam == null ? (DateTime?)null : DateTime.SpecifyKind(param.EndDateParam.Value, DateTimeKind.Utc),
            };
        }

        /// <summary>
        /// Operations failed.
        /// </summary>
        public static void OperationFailed(VistASite site, JobLogInfo jobLog, string errorMsg, string details)
        {
            // An id of 0 means the record has not been stored yet. The check runs before any field
            // changes.
            var isJustStarting = jobLog.Id == 0;

            jobLog.EndDate = Utilities.ConvertToSiteDateTime(site, DateTime.UtcNow);
            jobLog.Status = JobStatus.Failed;
            jobLog.ErrorMessage = errorMsg;
            jobLog.Details = details;

            if (isJustStarting)
            {
                // The id returned by AddLogEntry is kept on the record, so a later call updates
                // this entry instead of adding a second one.
                int id = TORSATRAFactory.BedManagerOperationsClientWindows.AddLogEntry(jobLog);
                jobLog.Id = id;
            }
            else
            {
                TORSATRAFactory.BedManagerOperationsClientWindows.UpdateLogEntry(jobLog);
            }
        }

        /// <summary>
        /// Sets the details.
        /// </summary>
        private static void SetDetails(JobLogInfo jobLog, ParameterEventArgs e)
        {
            // Keeps any existing Details text first, then appends a per-key processing summary and
            // a numbered list of writer errors. The result replaces jobLog.Details.
            var writerErrors = e.WriterExceptions;

            StringBuilder sb = new StringBuilder();

            if (string.IsNullOrEmpty(jobLog.Details) == false)
            {
                sb.AppendLine(jobLog.Details);
            }

            // When nothing was retrieved, the per-key breakdown is skipped entirely.
            if (e.RetrievedEntries == 0)
            {
                sb.AppendLine("No entries were processed.");
            }
            else
            {
                string line = null;
                foreach (string key in e.InfoDictionary.Keys)
                {
                    sb.Append(key);
                    sb.Append(":");
                    // For example, a key "A" with 5 successes and 2 failures produces "A:5 entries
                    // were processed with success.2 entries were not processed due to errors."
                    // There are no separators between the parts. With 0 successes and 3 failures
                    // it produces "A:No entries were processed with success.3 entries were not
                    // processed due to errors."
                    if ((e.InfoDictionary[key].ProcessedWithSuccesEntries == 0) && (e.InfoDictionary[key].ProcessedWithFaildEntries == 0))
                    {
                        sb.AppendLine("No entries were processed.");
                    }
                    else
                    {
                        if (e.InfoDictionary[key].ProcessedWithSuccesEntries == 0)
                        {
                            line = "No entries were processed with success.";
                        }
                        else
                        {
                            line = string.Format("{0} entries were processed with success.", e.InfoDictionary[key].ProcessedWithSuccesEntries);
                        }
                        sb.Append(line);
                    }
                    if (e.InfoDictionary[key].ProcessedWithFaildEntries != 0)
                    {
                        line = string.Format("{0} entries were not processed due to errors.", e.InfoDictionary[key].ProcessedWithFaildEntries);
                        sb.Append(line);
                    }
                    sb.AppendLine();
                }
            }

            // The header count is the size of the list passed in. Errors are numbered from 0, each
            // after a blank line. The inner exception's full ToString output, including its stack
            // trace, is added when present.
            if (writerErrors != null && writerErrors.Count > 0)
            {
                sb.AppendLine();
                var append = string.Format("FIRST {0} WRITER ERRORS:", e.WriterExceptions.Count);
                sb.Append(append);
                for (int i = 0; i < writerErrors.Count; i++)
                {
                    sb.AppendLine();
                    sb.AppendLine();
                    sb.Append(i);
                    sb.Append(": ");
                    WriterException writerError = writerErrors[i];
                    sb.Append(writerError.Message);
                    if (writerError.InnerException != null)
                    {
                        sb.AppendLine();
                        sb.Append(writerError.InnerException.ToString());
                    }
                }
            }

            jobLog.Details = sb.ToString();
        }
        /// <summary>
        /// Operations updated.
        /// </summary>
        public static void OperationUpdated(VistASite site, JobLogInfo jobLog, ParameterEventArgs e)
        {
            // The record's Id and StartDate are always overwritten from the event args. The event
            // args therefore carry the stored id and start date between calls, not the jobLog.
            var now = Utilities.ConvertToSiteDateTime(site, DateTime.UtcNow);
            jobLog.RetrievedEntriesNumber = e.RetrievedEntries;

            jobLog.Id = e.JobLogId;
            jobLog.StartDate = e.JobLogStartDate;

            // Like OperationFailed, an id of 0 selects add instead of update. Here the id comes
            // from the event args.
            var isJustStarting = e.JobLogId == 0;

            switch (e.State)
            {
                // Running only resets the start time. Status, EndDate and Details are left as they
                // are.
                case ParameterEventArgs.OperationState.Running:
                    jobLog.StartDate = now;
                    break;
                case ParameterEventArgs.OperationState.Succeeded:
                    jobLog.Status = JobStatus.Success;
                    jobLog.EndDate = now;
                    SetDetails(jobLog, e);
                    break;
                case ParameterEventArgs.OperationState.PartiallySucceeded:
                    jobLog.Status = JobStatus.PartialSuccess;
                    jobLog.ErrorMessage = e.ErrorMessage;
                    jobLog.EndDate = now;
                    SetDetails(jobLog, e);
                    break;
                case ParameterEventArgs.OperationState.Failed:
                    jobLog.Status = JobStatus.Failed;
                    jobLog.ErrorMessage = e.ErrorMessage;
                    jobLog.EndDate = now;
                    SetDetails(jobLog, e);
                    break;
            }

            // The start date is written back to the event args so later updates keep it. Without
            // this, the next call would overwrite StartDate with a stale value.
            e.JobLogStartDate = jobLog.StartDate;
            if (isJustStarting)
            {
                // The new id is stored on the event args, not on jobLog. The next call copies it
                // into jobLog.Id and so updates this entry.
                e.JobLogId = TORSATRAFactory.BedManagerOperationsClientWindows.AddLogEntry(jobLog);
            }
            else
            {
                TORSATRAFactory.BedManagerOperationsClientWindows.UpdateLogEntry(jobLog);
            }
        }
    }
}
