/*
 * Runs a retrieval over a VistA site and keeps one audit record per data type. Run opens a writer
 * for the site and a query from the session, then passes ProcessTypes, implemented by subclasses,
 * a callback. For each type, the callback resolves its parameter, adjusts the date window,
 * registers a ParameterEventArgs in eventArgsList and drains an IEntryProcessor. Entry results are
 * counted on that shared record, which is finalised and raised through TypeUpdated once every
 * expected contribution completes; TypeUpdating fires when a record is first created.
 * Encounter-related types without their own parameter are folded into the EncounterForProblem
 * record.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using TORSATRA.Utils;
using TORSATRA.VistaIntegration.Data;
using TORSATRA.VistaIntegration.VistA;
using TORSATRA.VistaWorker2.Writer;
using TORSATRA.VistaWorker2.Writer.Exceptions;

#endregion

namespace TORSATRA.VistaIntegration.Operations
{
    public abstract class BaseOperation
    {
        private static readonly TorsatraLogger Logger = new TorsatraLogger("VistaIntegaration Operation Message: ");

        public readonly VistASite VistASite;
        public readonly IList<Parameter> Parameters;
        private CancellationToken cancellationToken;

        protected IVistAQuery query;
        protected IWriterManager writer;

        public BaseOperation(VistASite site, IList<Parameter> parameters)
        {
            VistASite = site;
            Parameters = parameters;

            // The default of 4 caps how many WriterException instances each type record keeps;
            // failures past the cap are still counted in the Info counters.
            MaxCountExceptions = 4;
        }

        public int MaxCountExceptions { get; set; }

        public event EventHandler<ParameterEventArgs> TypeUpdated;

        public event EventHandler<ParameterEventArgs> TypeUpdating;

        public event EventHandler Ended;

        protected void OnTypeUpdated(ParameterEventArgs eventArgs)
        {
            if (TypeUpdated != null)
            {
                TypeUpdated.Invoke(this, eventArgs);
            }
        }

        protected void OnTypeUpdating(ParameterEventArgs eventArgs)
        {
            if (TypeUpdating != null)
            {
                TypeUpdating.Invoke(this, eventArgs);
            }
        }

        private void OnEnded()
        {
            if (Ended != null)
            {
                Ended.Invoke(this, EventArgs.Empty);
            }
        }

        protected abstract void ProcessTypes(ProcessTypeCallback callback);

        /// <summary>
        /// Marks the record Failed with an abort message and publishes it; callers stop processing
        /// the type when this returns true.
        /// </summary>
        private bool CheckIsAborted(ParameterEventArgs eventArgs)
        {
            if (cancellationToken.IsCancellationRequested)
            {
                eventArgs.State = ParameterEventArgs.OperationState.Failed;
                eventArgs.ErrorMessage = "Operation was aborted";
                OnTypeUpdated(eventArgs);

                return true;
            }

            return false;
        }

        /// <summary>
        /// Counters are keyed by the name passed in and created empty on first use, so one type
        /// record can hold separate counts for several entity classes.
        /// </summary>
        protected ParameterEventArgs.Info GetInfo(string type, ParameterEventArgs eventArgs)
        {
            ParameterEventArgs.Info info;
            if (!eventArgs.InfoDictionary.TryGetValue(type, out info))
            {
                info = new ParameterEventArgs.Info();
                eventArgs.InfoDictionary.Add(type, info);
            }

            return info;
        }

        /// <summary>
        /// Keyed by audit type, which for folded encounter types is EncounterForProblem. A record
        /// is removed once finalised, so a later call for the same type starts a fresh one.
        /// </summary>
        protected Dictionary<VistaDataType, ParameterEventArgs>
            eventArgsList = new Dictionary<VistaDataType, ParameterEventArgs>();

        /// <summary>
        /// An already Failed record is published unchanged. With no stored writer exceptions, a
        /// Running record becomes Succeeded. Otherwise it becomes PartiallySucceeded, e.g. two
        /// stored exceptions give "2 writer errors occurred"; the count is of stored exceptions,
        /// capped in ProcessType at MaxCountExceptions.
        /// </summary>
        protected void FinaliseAuditLog(ParameterEventArgs eventArgs)
        {
            if (eventArgs.State == ParameterEventArgs.OperationState.Failed)
            {
                OnTypeUpdated(eventArgs);
                return;
            }

            if (eventArgs.WriterExceptions == null || eventArgs.WriterExceptions.Count == 0)
            {
                if (eventArgs.State == ParameterEventArgs.OperationState.Running)
                    eventArgs.State = ParameterEventArgs.OperationState.Succeeded;
                OnTypeUpdated(eventArgs);
                return;
            }

            eventArgs.State = ParameterEventArgs.OperationState.PartiallySucceeded;
            eventArgs.ErrorMessage = string.Format("{0} writer errors occurred", eventArgs.WriterExceptions.Count);
            OnTypeUpdated(eventArgs);
        }

        /// <summary>
        /// Drains one processor into the audit record, counting every returned or failed entry as
        /// retrieved. A non-null result counts as a success for that entity name. A WriterException
        /// counts as a failure and processing continues. Any other exception marks the record
        /// Failed and stops this type.
        /// </summary>
        private void ProcessType(Parameter param, IEntryProcessor processor)
        {
            var type = param.Type;

            try
            {
                var numberOfWriterExceptions = 0;

                Logger.LogFormat(TorsatraLogger.Level.Debug,
                                 "{0} - {1} - BaseOperation - Start processing entities", VistASite.Name, param.Type.ToString());

                // The encounter-related types without a parameter of their own write into the
                // EncounterForProblem audit entry, so their counts add up in one job log.
                if (IsEncounterRelated(type) && !Parameters.Any(s => s.Type == type))
                    type = VistaDataType.EncounterForProblem;

                while (processor.HasMoreEntries)
                {
                    // Checked before every entry, so cancellation stops a type between entries
                    // rather than inside one.
                    if (CheckIsAborted(eventArgsList[type])) return;

                    try
                    {
                        var str = processor.ProcessNextEntry();
                        if (str != null)
                        {
                            eventArgsList[type].RetrievedEntries++;
                            ParameterEventArgs.Info info = GetInfo(str, eventArgsList[type]);
                            info.ProcessedWithSuccesEntries++;
                        }
                    }
                    catch (WriterException e)
                    {
                        lock (eventArgsList)
                        {
                            Logger.LogFormat(TorsatraLogger.Level.Debug,
                                             "{0} - {1} - BaseOperation - Catch WriterException= {2}", VistASite.Name, param.Type.ToString(),
                                             e.ToString());
                            eventArgsList[type].RetrievedEntries++;

                            // The failure is counted under the runtime class name of the entity
                            // carried by the exception.
                            ParameterEventArgs.Info info = GetInfo(e.Entity.GetType().Name, eventArgsList[type]);
                            info.ProcessedWithFaildEntries++;

                            numberOfWriterExceptions++;

                            // Only the first MaxCountExceptions exceptions are kept; later ones
                            // still raise ProcessedWithFaildEntries.
                            if (eventArgsList[type].WriterExceptions.Count < MaxCountExceptions)
                            {
                                eventArgsList[type].WriterExceptions.Add(e);
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        lock (eventArgsList)
                        {
                            Logger.LogFormat(TorsatraLogger.Level.Debug,
                                             "{0} - {1} - BaseOperation - Catch General Exception= {2}", VistASite.Name, param.Type.ToString(), e.ToString());
                            // The finally block below still counts this as a completed
                            // contribution.
                            eventArgsList[type].State = ParameterEventArgs.OperationState.Failed;
                            eventArgsList[type].ErrorMessage = e.ToString();
                        }
                        return;
                    }
                }

                Logger.LogFormat(TorsatraLogger.Level.Debug, 
                    "{0} - {1} - BaseOperation - End processing entities", VistASite.Name, param.Type.ToString());
            }
            finally
            {
                lock (eventArgsList)
                {
                    // Completion counts decide when the shared record is final. Most types
                    // finalise on their first completion, and Patient waits for 2.
                    // EncounterForProblem waits for 5 minus the number of distinct
                    // encounter-related types that have their own parameter. With parameters for
                    // EncounterForProblem and Order only, that is 5 − 1 = 4 completions under
                    // EncounterForProblem.
                    eventArgsList[type].CompletedOperations += 1;

                    if ((type != VistaDataType.EncounterForProblem && type != VistaDataType.Patient)
                        || (type == VistaDataType.EncounterForProblem && eventArgsList[type].CompletedOperations ==
                            5 - Parameters.Select(s => s.Type).Distinct().Count(IsEncounterRelated))
                        || (type == VistaDataType.Patient && eventArgsList[type].CompletedOperations == 2))
                    {
                        FinaliseAuditLog(eventArgsList[type]);
                        eventArgsList.Remove(type);
                        Logger.LogFormat(TorsatraLogger.Level.Debug,
                            "{0} - {1} - BaseOperation - Updated audit log", VistASite.Name, param.Type.ToString());
                    }


                }
                processor.Dispose();
                processor = null;
                Logger.LogFormat(TorsatraLogger.Level.Debug,
                                 "{0} - {1} - BaseOperation - Exit processing entities", VistASite.Name, param.Type.ToString());
            }
        }

        /// <summary>
        /// These five types are the ones the threshold of 5 above subtracts from.
        /// </summary>
        private static bool IsEncounterRelated(VistaDataType type)
        {
            return type == VistaDataType.ProgressNote || type == VistaDataType.Order ||
                   type == VistaDataType.MedicationAdministration ||
                   type == VistaDataType.MedicationPrescription || type == VistaDataType.PatientMovementInOut;
        }

        protected delegate void ProcessTypeCallback(VistaDataType type,
                                                    Func<Parameter, IEntryProcessor> processorMaker);

        /// <summary>
        /// Resolves the parameter for the type, falling back to the EncounterForProblem parameter
        /// for encounter-related types. A type with neither is skipped, with no audit record and no
        /// processor.
        /// </summary>
        private void ProcessType(VistaDataType type, Func<Parameter, IEntryProcessor> processorMaker)
        {
            Parameter param = Parameters.FirstOrDefault(s => s.Type == type);
            VistaDataType paraType = 0;
            if (param == null)
            {
                if ((type == VistaDataType.ProgressNote || type == VistaDataType.Order ||
                    type == VistaDataType.MedicationAdministration ||
                    type == VistaDataType.MedicationPrescription || type == VistaDataType.PatientMovementInOut) 
                    &&
                    Parameters.FirstOrDefault(s => s.Type == VistaDataType.EncounterForProblem) != null)
                {
                    param = Parameters.FirstOrDefault(s => s.Type == VistaDataType.EncounterForProblem);
                    paraType = VistaDataType.EncounterForProblem;
                }
                else
                    return;
            }
            else
            {
                paraType = param.Type;
            }

            var currentDateTime = (DateTime?) DateTime.UtcNow;

            var paramJobLaunchType = param.JobLaunchType;

            // For automatic launches, a parameter with an end date gets the current UTC time
            // truncated to the minute and converted to site time, e.g. 14:37:52 becomes 14:37:00
            // before conversion. Without an end date, the end stays null.
            // MedicationAdministration, MedicationPrescription and OrderProvider keep the
            // parameter's own end date.
            if (param.JobLaunchType == JobLaunchType.Automatic)
            {
                if (param.EndDateParam.HasValue)
                {
                    currentDateTime = Utilities.ConvertToSiteDateTime(VistASite,
                        new DateTime(currentDateTime.Value.Year,
                            currentDateTime.Value.Month,
                            currentDateTime.Value.Day,
                            currentDateTime.Value.Hour,
                            currentDateTime.Value.Minute, 0));
                }
                else
                {
                    currentDateTime = param.EndDateParam;
                }

                if ((type == VistaDataType.MedicationAdministration)
                    || (type == VistaDataType.MedicationPrescription)
                    || (type == VistaDataType.OrderProvider)
                    )
                {
                    currentDateTime = param.EndDateParam;
                }
                
                param = new Parameter(param.Type, param.StartDateParam, currentDateTime);

            }

            // The record is created once per audit type, holding the window computed so far. The
            // shifts below only build new parameters for the processor, and TypeUpdating is not
            // raised again for a type that finds its record already present.
            lock (eventArgsList)
            {
                if (!eventArgsList.ContainsKey(paraType))
                {
                    eventArgsList.Add(paraType, new ParameterEventArgs(param));
                    eventArgsList[paraType].State = ParameterEventArgs.OperationState.Running;
                    eventArgsList[paraType].CompletedOperations = 0;
                    OnTypeUpdating(eventArgsList[paraType]);
                }
            }

            if (paramJobLaunchType == JobLaunchType.Automatic)
            {
                var startDate = param.StartDateParam;               
                // Order and PatientMovementInOut push the end one calendar month past the computed
                // end; a null end stays null.
                if (type == VistaDataType.Order || type == VistaDataType.PatientMovementInOut)
                {
                    if (currentDateTime.HasValue)
                        currentDateTime = currentDateTime.Value.AddMonths(1);
                }
                // PatientMovementInOut replaces the start. With a start date present, it begins
                // ienDays before now, read from the VistaIntegration.PatientMovementIenDays app
                // setting and falling back to 30 when the setting is missing or not a number.
                // Without one it begins 100 years back. Either way the start is truncated to the
                // minute and converted to site time.
                if (type == VistaDataType.PatientMovementInOut)
                {
                    var ienInStartDateTime = DateTime.UtcNow;
                    if (startDate.HasValue)
                    {
                        int ienDays;
                        try
                        {
                            ienDays = Int32.Parse(System.Configuration.ConfigurationManager.AppSettings["VistaIntegration.PatientMovementIenDays"]);
                        }
                        catch (Exception)
                        {
                            ienDays = 30;
                        }

                        ienInStartDateTime = ienInStartDateTime.AddDays(-ienDays);
                    }
                    else
                    {
                        ienInStartDateTime = DateTime.UtcNow.AddYears(-100);
                    }

                    startDate = Utilities.ConvertToSiteDateTime(VistASite,
                       new DateTime(ienInStartDateTime.Year, ienInStartDateTime.Month,
                                    ienInStartDateTime.Day,
                                    ienInStartDateTime.Hour,
                                    ienInStartDateTime.Minute, 0)); 
                  
                }

                // ProgressNote starts 3 hours earlier, e.g. 06:00 becomes 03:00.
                if (type == VistaDataType.ProgressNote && startDate.HasValue)
                {
                    startDate = startDate.Value.AddHours(-3);
                }
                param = new Parameter(type, startDate, currentDateTime);
            }
            else 
            {
                // Manual launches keep the resolved dates but use the concrete type, so folded
                // encounter types query with the EncounterForProblem window.
                param = new Parameter(type, param.StartDateParam, param.EndDateParam);
            }
          
            // The new Parameter is built without a launch type, so it is copied over here.
            param.JobLaunchType = paramJobLaunchType;

            // Checked before the processor is built, so a cancelled run creates no processor for
            // this type.
            if (CheckIsAborted(eventArgsList[paraType])) return;

            IEntryProcessor entryProcessor = processorMaker.Invoke(param);

            try
            {
                ProcessType(param, entryProcessor);
            }
            finally
            {
                if (entryProcessor != null)
                {
                    entryProcessor.Dispose();
                }
            }
        }

        /// <summary>
        /// Stores the token for CheckIsAborted and returns early if it is already cancelled. It
        /// opens the writer before making the query, then calls ProcessTypes. Errors are logged and
        /// rethrown. The finally block clears the query, closes the writer and raises Ended,
        /// logging rather than propagating failures from either step.
        /// </summary>
        public void Run(IVistASession session, IWriterManagerFactory writerManagerFactory,
                        CancellationToken cancellationToken)
        {
            this.cancellationToken = cancellationToken;

            try
            {
                if (cancellationToken.IsCancellationRequested)
                    return;

                this.writer = writerManagerFactory.MakeWriter();

                this.writer.Open(VistASite);
                query = session.MakeQuery();

                // The private overload taking a VistaDataType and a processor factory is the one
                // that matches ProcessTypeCallback.
                ProcessTypes(ProcessType);                
            }
            catch (Exception e)
            {
                Logger.LogError(string.Format("{0} - Exception BaseOperation.Run - {1}", VistASite.Name, e));
                throw e;
            }
            finally
            {
                query = null;

                try
                {
                    if (writer != null)
                    {
                        writer.Close();
                    }
                }
                catch (Exception e)
                {
                    var message = string.Format("Exception on {0} when closing the writer:\n{1}", this, e);
                    Logger.LogError(message);
                }

                try
                {
                    OnEnded();
                }
                catch (Exception e)
                {
                    var message = string.Format("Exception on {0} when OnEnded event is called:\n{1}", this, e);
                    Logger.LogError(message);
                }
            }
        }

        public override string ToString()
        {
            return string.Format("Operation on site {0} for types {1}", VistASite.Name,
                                 Utilities.ToString(Parameters.Select(s => s.Type)));
        }
    }
}
