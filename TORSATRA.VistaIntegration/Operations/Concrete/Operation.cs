/*
 * Copies one clinical site's data into TORSATRA, one requested data type at a time, by building
 * entry processors and handing each builder to a callback that the base class supplies.
 * ProcessTypes stores that callback and then runs the work in order: the lookup types, then
 * patients as two parallel tasks, then the waiting list, then the workflow types as four parallel
 * tasks that cover five operations. All of these share eventArgsList, the per-type progress
 * entries, which are changed under a lock. An entry is finalised into the audit log and removed
 * once its operation count reaches 2 for Patient or 5 for WorkFlowTypes. Bed switches, order
 * cancellations and patient updates are found by comparing TORSATRA records against the results of
 * the site query.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Threading.Tasks;
using TORSATRA.Facade;
using TORSATRA.Facade.Data;
using TORSATRA.Utils;
using TORSATRA.Utils.CodeGeneration;
using TORSATRA.VistaIntegration.Common.Util;
using TORSATRA.VistaIntegration.Data;
using TORSATRA.VistaIntegration.Operations.Concrete.EntryProcessors;
using TORSATRA.VistaIntegration.Operations.Concrete.EntryProcessors.WF;
using TORSATRA.VistaWorker2.Writer.Implementation.Concrete.EIS;
using TORSATRA.VistaWorker2.Writer.Implementation.Concrete.WF;
using MinoTia.HL7.ITS;
using TORSATRA.DataContracts;
using TORSATRA.ServicesWrapper.Security;
using TORSATRA.ServicesWrapper.EIS;
using TORSATRA.ServicesWrapper.BMService;
using MinoTia.HL7.DataTypes;
using Tracing;
using VistASite = TORSATRA.VistaIntegration.Data.VistASite;
using OccupiedBedInfo = TORSATRA.Facade.Data.OccupiedBedInfo;
using HospitalLocation = TORSATRA.VistaIntegration.Data.HospitalLocation;

#endregion

namespace TORSATRA.VistaIntegration.Operations.Concrete
{
    /// <summary>
    /// Each instance serves one site and the parameter list given at construction; ProcessTypes
    /// decides which of its private steps run from the data types present in that list.
    /// </summary>
    public class Operation: BaseOperation
    {
        /// <summary>
        /// App-settings key whose boolean value turns the patient-update pass in
        /// ProcessUpdatingPatients on or off.
        /// </summary>
        private const string UpdateTorsatraPatientsKey = "VistaIntegration.UpdateTorsatraPatients";

        /// <summary>
        /// Read once, when the type is initialised, and shared by every instance. A missing setting
        /// makes bool.Parse throw ArgumentNullException, and any text other than "true" or "false"
        /// (any letter case) makes it throw FormatException; either surfaces as a
        /// TypeInitializationException the first time the class is used.
        /// </summary>
        private static readonly bool IsUpdatePatientsEnabled =
            bool.Parse(ConfigurationManager.AppSettings[UpdateTorsatraPatientsKey]);

        /// <summary>
        /// Set at the start of ProcessTypes and read by every Process* method, so none of them may
        /// run before ProcessTypes has stored the callback.
        /// </summary>
        private ProcessTypeCallback processTypeCallback;

        /// <summary>
        /// Per-instance logger; every message it writes carries the "Operation:" prefix.
        /// </summary>
        private TorsatraLogger logger = new TorsatraLogger("Operation:");

        #region Constructors (1) 

        /// <summary>
        /// Keeps no state of its own; the site and parameters go to the base class, which exposes
        /// them as VistASite and Parameters.
        /// </summary>
        public Operation(VistASite site, IList<Parameter> parameters)
            : base(site, parameters)
        {
        }

        #endregion Constructors 

        #region Methods


        // Private Methods 

        private void ProcessCommonType<T>(VistaDataType type, Func<Parameter, IList<T>> fetchFunc)
        {
            // single entry type
            Func<Parameter, IEntryProcessor> buildProcessor = (param) =>
            {
                // The callback receives a factory rather than a processor, so each call it makes
                // builds a fresh SingleEntryProcessor bound to the given parameter and loaded with
                // fetchFunc. The lookup types pass fetch functions that ignore the parameter.
                var tmp = new SingleEntryProcessor<T>(writer, param);
                tmp.Init(fetchFunc);
                return tmp;
            };

            // Whatever the callback does with the factory is its own affair; this method only
            // supplies the type and the builder.
            processTypeCallback(type, buildProcessor);
        }

        /// <summary>
        /// Combines the current Windows domain with the writer's site id; the result is used by the
        /// bed-switch, cancel-order and patient-update lookups.
        /// </summary>
        private II GetVistAId()
        {
            string userAuthenticatedDomain = null;
            // If the first domain lookup throws, the same lookup is made once more; an exception
            // from that second call propagates to the caller.
            try
            {
                userAuthenticatedDomain = SecurityFactory.InstanceWindows.GetCurrentDomain();
            }
            catch (Exception)
            {
                userAuthenticatedDomain = SecurityFactory.InstanceWindows.GetCurrentDomain();
            }
            var id = new II(userAuthenticatedDomain, writer.Site.Id);

            return id;
        }

        /// <summary>
        /// Records a failed operation against the data type's progress entry. It is called from the
        /// catch blocks of the workflow and new-patient steps, and it only runs when the caller has
        /// found the entry still present.
        /// </summary>
        private void UpdateAuditLog(VistaDataType dataType, string errorMessage)
        {
            lock (eventArgsList)
            {
                // The counter goes up even on failure, so a failed operation still counts toward
                // the completion total checked below.
                eventArgsList[dataType].CompletedOperations += 1;
                eventArgsList[dataType].State = ParameterEventArgs.OperationState.Failed;

                // Messages accumulate. A first error "A" is stored as "A", and a later error "B"
                // turns it into "A \r\n B".
                if (string.IsNullOrEmpty(eventArgsList[dataType].ErrorMessage))
                {
                    eventArgsList[dataType].ErrorMessage = errorMessage;
                }
                else
                {
                    eventArgsList[dataType].ErrorMessage = eventArgsList[dataType].ErrorMessage + " \r\n " + errorMessage;
                }

                // When dataType == WorkFlowTypes there are 5 async operations
                // and for patients there are 2 async operations
                if ((dataType == VistaDataType.WorkFlowTypes
                     && eventArgsList[dataType].CompletedOperations == 5)
                    || (dataType == VistaDataType.Patient
                    && eventArgsList[dataType].CompletedOperations == 2)
                    )
                {
                    // After finalising, the entry is removed. Later callers then find no key,
                    // which is why every caller checks ContainsKey before calling here.
                    base.FinaliseAuditLog(eventArgsList[dataType]);
                    eventArgsList.Remove(dataType);
                }
            }
        }

        /// <summary>
        /// Materialises the facade's occupied-bed records for the site id into a list, so the
        /// caller can build a dictionary and count entries without querying again.
        /// </summary>
        private static List<OccupiedBedInfo> GetTorsatraBedSwitch(II id)
        {
            var listOfPatientMovements = FacadeManager.BedInterface.GetOccupiedBeds(id).ToList();

            return listOfPatientMovements;
        }

        /// <summary>
        /// Applies one bed change from the site to TORSATRA and records the outcome in info. A
        /// change of ward rewrites the admission event (and the movement event, if there is one). A
        /// change of bed within the same ward creates a BedSwitch record, may request cleaning of
        /// the old bed, and sends a notification.
        /// </summary>
        private void ChangePatientBedSwitch(OccupiedBedInfo torsatraOccupiedBed, Data.WF.BedSwitch vistaBedInfo,
           ParameterEventArgs.Info info)
        {
            // Counted as retrieved before any work, so an entry that is later skipped or fails
            // still adds to RetrievedEntries.
            eventArgsList[VistaDataType.WorkFlowTypes].RetrievedEntries += 1;

            try
            {
                string userAuthenticatedDomain = SecurityFactory.InstanceWindows.GetCurrentDomain();
                var vistaIdSite = new MinoTia.HL7.ITS.II(userAuthenticatedDomain, VistASite.Id);

                // The new bed and ward are resolved from the site's IENs. If either lookup returns
                // null, the whole block is skipped, and the entry counts as neither a success nor
                // a failure.
                Bed currentBedInfo = EISFactory.InstanceWindows.GetBed(vistaBedInfo.RoomBedIen, vistaIdSite);
                Ward currentWardInfo = EISFactory.InstanceWindows.GetWard(vistaBedInfo.WardIen, vistaIdSite);

                if (currentWardInfo != null && currentBedInfo != null)
                {
                    Bed oldBedInfo = null;
                    // With no previous bed IEN, oldBedInfo stays null. The BedSwitch then gets a
                    // null OldBedId, and no cleaning request is sent.
                    if (!string.IsNullOrEmpty(torsatraOccupiedBed.BedIEN))
                    {
                        oldBedInfo = EISFactory.InstanceWindows.GetBed(torsatraOccupiedBed.BedIEN, vistaIdSite);
                    }

                    // Comparing ward IENs picks the path. Example: TORSATRA ward "12" and site
                    // ward "15" take the admission/movement update path, while "12" and "12" with
                    // different beds take the BedSwitch path.
                    if (torsatraOccupiedBed.WardIEN != vistaBedInfo.WardIen)
                    {
                        AdmissionEvent admissionEvent = null;
                        // For an admission record, the record Id is the admission event itself.
                        // Otherwise it names a movement event, whose AdmissionId leads to the
                        // admission event; both events get the new ward and bed.
                        if (torsatraOccupiedBed.IsAdmission)
                        {
                            admissionEvent = TORSATRAFactory.BedManagerOperationsClientWindows.GetAdmissionEvent(torsatraOccupiedBed.Id);
                        }
                        else
                        {
                            // The movement event is fetched and then saved with the new ward and
                            // bed before the admission event is updated.
                            var movementEvent = TORSATRAFactory.BedManagerOperationsClientWindows.GetMovementEvent(torsatraOccupiedBed.Id);
                            admissionEvent = TORSATRAFactory.BedManagerOperationsClientWindows.GetAdmissionEvent(movementEvent.AdmissionId);
                            movementEvent.WardId = currentWardInfo.Id;
                            movementEvent.BedId = currentBedInfo.Id;
                            TORSATRAFactory.BedManagerOperationsClientWindows.UpdateMovementEvent(movementEvent);
                        }

                        // Whichever branch ran, admissionEvent is set here; a null result from
                        // GetAdmissionEvent makes this line throw, which the generic catch counts
                        // as a failed entry.
                        admissionEvent.WardId = currentWardInfo.Id;
                        admissionEvent.BedId = currentBedInfo.Id;
                        TORSATRAFactory.BedManagerOperationsClientWindows.UpdateAdmissionEvent(admissionEvent);
                        logger.LogFormat(TorsatraLogger.Level.DEBUG, "Bed switch with ward changed - update movement for patient ssn {0}",
                                                      torsatraOccupiedBed.PatientUID);
                    }
                    else
                    {
                        // The new BedSwitch takes its ward and bed from the site, its previous bed
                        // from TORSATRA, and the site's movement IEN; EnteredDate is in UTC.
                        var bedSwitchEvent = new BedSwitch
                        {
                            Id = new MinoTia.HL7.ITS.II(userAuthenticatedDomain, null),                            
                            BedId = currentBedInfo.Id,                            
                            OldBedId = oldBedInfo != null ? oldBedInfo.Id : null,                            
                            EnteredDate = DateTime.UtcNow,                            
                            PatientId = new MinoTia.HL7.ITS.II(userAuthenticatedDomain, torsatraOccupiedBed.PatientUID),                            
                            WardId = currentWardInfo.Id,                            
                            VistaSiteId = vistaIdSite,                            
                            Ien = vistaBedInfo.Ien
                        };

                        // The switch is created before the movement event is changed, so the
                        // movement update reads ward and bed from the object just sent.
                        TORSATRAFactory.BedManagerOperationsClientWindows.CreateBedSwitch(bedSwitchEvent);
                        if (!torsatraOccupiedBed.IsAdmission)
                        {
                            var movementEvent = TORSATRAFactory.BedManagerOperationsClientWindows.GetMovementEvent(torsatraOccupiedBed.Id);
                            movementEvent.WardId = bedSwitchEvent.WardId;
                            movementEvent.BedId = bedSwitchEvent.BedId;
                            TORSATRAFactory.BedManagerOperationsClientWindows.UpdateMovementEvent(movementEvent);
                        }

                        // A cleaning request is raised only when the previous bed was resolved;
                        // both timestamps are the current UTC time.
                        if (bedSwitchEvent.OldBedId != null)
                        {
                            writer.UtilsInstance.GenerateBedCleanRequest(vistaBedInfo.Ien, bedSwitchEvent.OldBedId, bedSwitchEvent.WardId,
                                    bedSwitchEvent.VistaSiteId, VistASite.TimeZone, DateTime.UtcNow, DateTime.UtcNow, "BSW");
                        }
                        writer.UtilsInstance.SendMailNotification(bedSwitchEvent, bedSwitchEvent.VistaSiteId, VistASite.TimeZone, "BED_SWITCH");
                        logger.LogFormat(TorsatraLogger.Level.DEBUG, "Bed switch for patient ssn {0}",
                                                      torsatraOccupiedBed.PatientUID);
                    }
                    
                    // Runs on both paths once the ward and bed resolved. Guid.Parse throws
                    // FormatException if PatientUID is not a GUID; the generic catch then counts
                    // the entry as failed, even though the earlier updates were already made.
                    TORSATRAFactory.BedManagerOperationsClientFromWCF.DeleteIconAssociation(Guid.Parse(torsatraOccupiedBed.PatientUID));
                    // Success is counted only after every call above has returned without
                    // throwing.
                    info.ProcessedWithSuccesEntries += 1;
                }
            }
            catch (VistaWorker2.Writer.Exceptions.WriterException wex)
            {
                // A writer failure marks the whole WorkFlowTypes entry PartiallySucceeded rather
                // than Failed, and it also keeps the exception in WriterExceptions. This catch
                // must stay ahead of the general Exception catch below.
                lock (eventArgsList)
                {
                    eventArgsList[VistaDataType.WorkFlowTypes].State = ParameterEventArgs.OperationState.PartiallySucceeded;
                    info.ProcessedWithFaildEntries += 1;
                    eventArgsList[VistaDataType.WorkFlowTypes].WriterExceptions.Add(wex);
                    logger.LogFormat(TorsatraLogger.Level.ERROR, "Bed switch for patient ssn {0} failed: {1}",
                                                      torsatraOccupiedBed.PatientUID, wex);
                }
            }
            catch (Exception ex)
            {
                // Any other failure is counted and logged the same way, without adding to
                // WriterExceptions.
                lock (eventArgsList)
                {
                    eventArgsList[VistaDataType.WorkFlowTypes].State = ParameterEventArgs.OperationState.PartiallySucceeded;
                    info.ProcessedWithFaildEntries += 1;
                    logger.LogFormat(TorsatraLogger.Level.ERROR, "Bed switch for patient ssn {0} failed: {1}",
                                                      torsatraOccupiedBed.PatientUID, ex);
                }
            }
        }

        /// <summary>
        /// Finds TORSATRA movements whose bed or ward differs on the site and applies each one
        /// through ChangePatientBedSwitch.
        /// </summary>
        private void ProcessBedSwitch(II vistAId)
        {
            logger.LogFormat(TorsatraLogger.Level.DEBUG, "{0} - Start Operation ProcessBedSwitch", VistASite.Name);

            var availableBedSwitches = GetTorsatraBedSwitch(vistAId);

            // Keyed by ActIEN, so it can be matched against the site's MovementIen below. Two
            // occupied beds with the same ActIEN make ToDictionary throw ArgumentException.
            var torsatraDictionaryBedSwitch = availableBedSwitches.ToDictionary(a => a.ActIEN);

            var maxIen = (long)0;
            var ien = (long)0;
            // Every key must parse as a long; a non-numeric ActIEN makes long.Parse throw
            // FormatException and ends the whole bed-switch step.
            foreach (var key in torsatraDictionaryBedSwitch.Keys)
            {
                ien = long.Parse(key);
                if (ien > maxIen)
                {
                    maxIen = ien;
                }
            }

            // Returns when TORSATRA has no occupied beds. The maxIen loop above has already run over an
            // empty set at this point, so this check is where the early exit happens.
            if (!torsatraDictionaryBedSwitch.Keys.Any())
            {
                return;
            }


            // Admitted patients are fetched from the largest IEN already known to TORSATRA plus one.
            // For example, keys "120" and "98" give maxIen 120, and the query is sent "121".
            var admittedPatient = query.GetAdmittedPatients((maxIen + 1).ToString()).ToList();

            // Entries without a ward name or a bed name cannot be compared against the TORSATRA bed, so
            // they are dropped before the comparison.
            admittedPatient.RemoveAll(a => string.IsNullOrEmpty(a.WardName) || string.IsNullOrEmpty(a.BedName));

            // Only movements that TORSATRA already tracks can be bed switches. Any other IEN is left
            // for the movement processor to handle.
            admittedPatient.RemoveAll(a => !torsatraDictionaryBedSwitch.ContainsKey(a.MovementIen));

            // Each remaining patient is paired with its TORSATRA record and kept only if the bed name
            // or the ward name differs between the two systems.
            var patientsToUpdateData = admittedPatient.Select(b => new { b, torsatraBedSwitch = torsatraDictionaryBedSwitch[b.MovementIen] })
                                        .Where(a => ((a.b.BedName != a.torsatraBedSwitch.BedName) || (a.b.WardName != a.torsatraBedSwitch.WardName)))
                                        .Select(a => new { a.torsatraBedSwitch, a.b });

            // patientsToUpdateData is a deferred query. Count() runs it once, and each later pass
            // over it runs the Select and Where again against the same lists.
            if (patientsToUpdateData != null && patientsToUpdateData.Count() > 0)
            {
                List<String> bedSwitchIens = new List<string>();
                patientsToUpdateData.ForEach(a => bedSwitchIens.Add(a.b.MovementIen));

                // One batch request fetches the site's switch details for all candidate IENs,
                // instead of one call per patient.
                var vistaBedSwitches = query.GetBedsSwitch(bedSwitchIens).ToList();
                // info stays null until the first entry actually needs an update, so no BedSwitch
                // progress record is requested when nothing changed.
                ParameterEventArgs.Info info = null;
                patientsToUpdateData.ForEach(s =>
                {
                    // FirstOrDefault returns null when the clinical system gives back no switch
                    // for this IEN. Such an entry is skipped.
                    var vistaBedSwitch = vistaBedSwitches.Where(a => a.Ien == s.b.MovementIen).FirstOrDefault();
                    // A name difference alone is not enough. The bed IEN or the ward IEN must also
                    // differ, so a rename of the same bed or ward is not treated as a switch.
                    if (vistaBedSwitch != null && ((s.torsatraBedSwitch.BedIEN != vistaBedSwitch.RoomBedIen) || (s.torsatraBedSwitch.WardIEN != vistaBedSwitch.WardIen)))
                    {
                        if (info == null)
                        {
                            info = GetInfo("BedSwitch", eventArgsList[VistaDataType.WorkFlowTypes]);
                        }
                        ChangePatientBedSwitch(s.torsatraBedSwitch, vistaBedSwitch, info);
                    }
                });
                vistaBedSwitches = null;
            }

            availableBedSwitches = null;
            torsatraDictionaryBedSwitch = null;
            admittedPatient = null;
            patientsToUpdateData = null;
            logger.LogFormat(TorsatraLogger.Level.DEBUG, "{0} - End Operation ProcessBedSwitch", VistASite.Name);
        }

        /// <summary>
        /// Deactivates TORSATRA orders that TORSATRA can still cancel and that the site reports as
        /// cancelled.
        /// </summary>
        private void ProcessCancelOrders(II vistAId) //Workflow type
        {
            logger.LogFormat(TorsatraLogger.Level.DEBUG, "{0} - Start Operation ProcessCancelOrders", VistASite.Name);

            // The cancellable orders are fetched first; with none, the site is never queried.
            var cancelOrders = TORSATRAFactory.BedManagerQueryClientWindows.GetCancelableOrders(vistAId);

            if (!cancelOrders.Any())
            {
                return;
            }

            // orderIens is a deferred projection and is evaluated only when GetCanceledOrders
            // reads it.
            var orderIens = cancelOrders.Select(s => s.Ien);
            // Asks the clinical system which of the orders that TORSATRA can cancel have been cancelled
            // there. Only orders whose IEN appears in that result are deactivated.
            var ordersToCancel = query.GetCanceledOrders(orderIens);

            if (ordersToCancel == null || ordersToCancel.Count == 0)
            {
                return;
            }
            // As in ProcessBedSwitch, the CancelOrder progress record is obtained only when the
            // first order is actually cancelled.
            ParameterEventArgs.Info info = null;

            // Null orders and orders without an IEN are skipped, because they cannot be matched
            // against the site's list.
            cancelOrders.Where(s => s != null
                 && !string.IsNullOrEmpty(s.Ien)
                 && ordersToCancel.Contains(s.Ien))
                 .ForEach(c =>
                 {
                     if(info == null)
                     {
                        info = GetInfo("CancelOrder", eventArgsList[VistaDataType.WorkFlowTypes]);
                     }
                     CancelOrder(c, info);
                 });
            cancelOrders = null;
            orderIens = null;
            ordersToCancel = null;
            logger.LogFormat(TorsatraLogger.Level.DEBUG, "{0} - End Operation ProcessCancelOrders", VistASite.Name);
        }

        /// <summary>
        /// Picks the kind of order from its runtime type and marks the current stored copy
        /// inactive. An order that is none of the three handled kinds is counted as retrieved but
        /// never as a success or a failure.
        /// </summary>
        private void CancelOrder(Order order, ParameterEventArgs.Info info)
        {
            // Counted up front, as in ChangePatientBedSwitch, so skipped and failed orders are
            // also included in RetrievedEntries.
            eventArgsList[VistaDataType.WorkFlowTypes].RetrievedEntries += 1;

            var admissionOrder = order as AdmissionOrder;
            if (admissionOrder != null)
            {
                try
                {
                    // The order is fetched again by Id, and IsActive is cleared on that fresh
                    // copy, so the update carries the stored fields instead of the list item's
                    // fields.
                    admissionOrder = TORSATRAFactory.BedManagerOperationsClientWindows.GetAdmissionOrder(admissionOrder.Id);
                    admissionOrder.IsActive = false;
                    TORSATRAFactory.BedManagerOperationsClientWindows.UpdateAdmissionOrder(admissionOrder);
                    info.ProcessedWithSuccesEntries += 1;
                    logger.LogFormat(TorsatraLogger.Level.DEBUG, "Cancel admission order with ien {0} with succes",
                                           order.Ien);
                }
                catch (Exception ex)
                {
                    lock (eventArgsList)
                    {
                        eventArgsList[VistaDataType.WorkFlowTypes].State = ParameterEventArgs.OperationState.PartiallySucceeded;
                        info.ProcessedWithFaildEntries += 1;
                        logger.LogFormat(TorsatraLogger.Level.ERROR, "Cancel admission order with ien {0} failed: {1}",
                              order.Ien, ex);
                    }
                }
                // The return stops an admission order from reaching the later type checks.
                return;
            }

            // Same re-fetch, deactivate and update sequence for a movement order, with failures
            // marking the entry PartiallySucceeded.
            var movementOrder = order as MovementOrder;
            if (movementOrder != null)
            {
                try
                {
                    movementOrder = TORSATRAFactory.BedManagerOperationsClientWindows.GetMovementOrder(movementOrder.Id);
                    movementOrder.IsActive = false;
                    TORSATRAFactory.BedManagerOperationsClientWindows.UpdateMovementOrder(movementOrder);
                    info.ProcessedWithSuccesEntries += 1;
                    logger.LogFormat(TorsatraLogger.Level.DEBUG, "Cancel movement order with ien {0} with succes",
                                         order.Ien);
                }
                catch (Exception ex)
                {
                    lock (eventArgsList)
                    {
                        eventArgsList[VistaDataType.WorkFlowTypes].State = ParameterEventArgs.OperationState.PartiallySucceeded;
                        info.ProcessedWithFaildEntries += 1;
                        logger.LogFormat(TorsatraLogger.Level.ERROR, "Cancel movement order with ien {0} failed: {1}",
                              order.Ien, ex);
                    }
                }
                return;
            }

            // Discharge orders are checked last; the method simply ends after this block.
            var dischargeOrder = order as DischargeOrder;
            if (dischargeOrder != null)
            {
                try
                {
                    dischargeOrder = TORSATRAFactory.BedManagerOperationsClientWindows.GetDischargeOrder(dischargeOrder.Id);
                    dischargeOrder.IsActive = false;
                    TORSATRAFactory.BedManagerOperationsClientWindows.UpdateDischargeOrder(dischargeOrder);
                    info.ProcessedWithSuccesEntries += 1;
                    logger.LogFormat(TorsatraLogger.Level.DEBUG, "Cancel discharge order with ien {0} with succes",
                                     order.Ien);
                }
                catch (Exception ex)
                {
                    lock (eventArgsList)
                    {
                        eventArgsList[VistaDataType.WorkFlowTypes].State = ParameterEventArgs.OperationState.PartiallySucceeded;
                        info.ProcessedWithFaildEntries += 1;
                        logger.LogFormat(TorsatraLogger.Level.ERROR, "Cancel discharge order with ien {0} failed: {1}",
                              order.Ien, ex);
                    }
                }
            }
        }

        /// <summary>
        /// Runs the workflow data types in parallel. The four tasks cover five operations, because
        /// TaskPatientMovements runs two in sequence, and each of the five reports failures to the
        /// WorkFlowTypes entry through UpdateAuditLog.
        /// </summary>
        private void ProcessWorkFlowTypes()
        {
            var tasks = new[]
            {
                Task.Factory.StartNew(ProcessOrders),
                Task.Factory.StartNew(TaskPatientMovements),
                Task.Factory.StartNew(ProcessPatientAppointments),
                Task.Factory.StartNew(ProcessScheduledAdmissions),
            };
            try
            {
                logger.LogFormat(TorsatraLogger.Level.DEBUG, @"{0} - {1} - Operation ADT - Before wait tasks", VistASite.Name, 
                    DateTime.Now.ToString("MM/dd/yyyy hh:mm:ss.fff tt"));
                try
                {
                    // The timeout argument is in milliseconds, so WaitAll gives up after 12 hours
                    // even if some tasks are still running.
                    Task.WaitAll(tasks, 43200000);
                }
                catch (AggregateException ae)
                {
                    logger.LogError(VistASite.Name + @" - Exception ProcessWorkflowTypes wait tasks");
                    // Each task's exception, including the ones rethrown by the Process* catch
                    // blocks, is logged and marked handled. No workflow failure therefore
                    // propagates out to ProcessTypes.
                    ae.Handle((x) =>
                    {
                        logger.LogError(x.ToString());
                        return true;
                    });
                }
            }
            finally
            {
                // The tasks are disposed and their slots cleared whether or not the wait
                // succeeded.
                for (int i = 0; i < tasks.Length; i++)
                {
                    tasks[i].Dispose();
                    tasks[i] = null;
                }
                tasks = null;
            }
            logger.LogFormat(TorsatraLogger.Level.DEBUG, @"{0} - {1} - Operation ADT - After wait tasks", VistASite.Name, 
            DateTime.Now.ToString("MM/dd/yyyy hh:mm:ss.fff tt"));
        }

        /// <summary>
        /// Deleted movements are processed only after ProcessPatientMovements returns, and not at
        /// all if it throws, because its exception leaves this method.
        /// </summary>
        private void TaskPatientMovements()
        {
            ProcessPatientMovements();
            ProcessDeletedPatientMovements();
        }

        /// <summary>
        /// Registers the order processor. Cancelled orders are reconciled inside the factory, so
        /// that step runs each time the callback invokes the factory, just before an OrderProcessor
        /// is built.
        /// </summary>
        private void ProcessOrders()
        {
            logger.LogFormat(TorsatraLogger.Level.DEBUG, "{0} - Start Operation ProcessOrders", VistASite.Name);
            Func<Parameter, IEntryProcessor> buildProcessor;

            try
            {
                // The factory is only built here; nothing inside it runs until processTypeCallback
                // calls it.
                buildProcessor = param =>
                {
                    var vistAId = GetVistAId();
                    ProcessCancelOrders(vistAId);
                    var tmp = new OrderProcessor(writer, param, query);
                    return tmp;
                };

                // The processor is registered under AppointmentOrder, not under WorkFlowTypes,
                // while failures below are reported against WorkFlowTypes.
                processTypeCallback(VistaDataType.AppointmentOrder, buildProcessor);
            }
            catch (Exception ex)
            {
                logger.LogError(VistASite.Name + @" - Exception ProcessOrders - " + ex.ToString());
                // The entry may already be finalised and removed by other workflow tasks, so the
                // failure is recorded only while it still exists. The rethrow then faults the task
                // for ProcessWorkFlowTypes to log.
                if (eventArgsList.ContainsKey(VistaDataType.WorkFlowTypes))
                {
                    UpdateAuditLog(VistaDataType.WorkFlowTypes, ex.ToString());
                }
                throw ex;
            }
            logger.LogFormat(TorsatraLogger.Level.DEBUG, "{0} - End Operation ProcessOrders", VistASite.Name);
        }
      
        /// <summary>
        /// Registers the movement processor; bed switches are reconciled inside the factory before
        /// each PatientMovementProcessor is built, so a bed-switch exception also leaves the
        /// factory.
        /// </summary>
        private void ProcessPatientMovements()
        {
            logger.LogFormat(TorsatraLogger.Level.DEBUG, "{0} - Start Operation ProcessPatientMovements", VistASite.Name);
            Func<Parameter, IEntryProcessor> buildProcessor;

            try
            {
                buildProcessor = param =>
                {
                    var vistAId = GetVistAId();
                    ProcessBedSwitch(vistAId);
                    var tmp = new PatientMovementProcessor(writer, param, query);
                    return tmp;

                };

                processTypeCallback(VistaDataType.Patientmovements, buildProcessor);
            }
            catch (Exception ex)
            {
                logger.LogError(VistASite.Name + @" - Exception ProcessPatientMovements - " + ex.ToString());
                if (eventArgsList.ContainsKey(VistaDataType.WorkFlowTypes))
                {
                    UpdateAuditLog(VistaDataType.WorkFlowTypes, ex.ToString());
                }
                throw ex;
            }
            logger.LogFormat(TorsatraLogger.Level.DEBUG, "{0} - End Operation ProcessPatientMovements", VistASite.Name);
        }

        /// <summary>
        /// Registers the processor for movements deleted at the site. It uses the same log, audit
        /// and rethrow handling as the other workflow steps.
        /// </summary>
        private void ProcessDeletedPatientMovements()
        {
            logger.LogFormat(TorsatraLogger.Level.DEBUG, "{0} - Start Operation ProcessDeletedPatientMovements", VistASite.Name);
            Func<Parameter, IEntryProcessor> buildProcessor;

            try
            {
                buildProcessor = param =>
                {
                    var tmp = new DeletedPatientMovementsProcessor(writer, param, query);
                    return tmp;

                };

                processTypeCallback(VistaDataType.DeletedPatientMovements, buildProcessor);
            }
            catch (Exception ex)
            {
                logger.LogError(VistASite.Name + @" - Exception ProcessDeletedPatientMovements - " + ex.ToString());
                if (eventArgsList.ContainsKey(VistaDataType.WorkFlowTypes))
                {
                    UpdateAuditLog(VistaDataType.WorkFlowTypes, ex.ToString());
                }
                throw ex;
            }
            logger.LogFormat(TorsatraLogger.Level.DEBUG, "{0} - End Operation ProcessDeletedPatientMovements", VistASite.Name);
        }

        /// <summary>
        /// Registers the appointment processor under PatientAppointments, with failures recorded
        /// against WorkFlowTypes.
        /// </summary>
        private void ProcessPatientAppointments()
        {
            logger.LogFormat(TorsatraLogger.Level.DEBUG, "{0} - Start Operation ProcessPatientAppointments", VistASite.Name);
            Func<Parameter, IEntryProcessor> buildProcessor;

            try
            {

                buildProcessor = param =>
                {
                    var tmp = new PatientAppointmentsProcessor(writer, param, query);
                    return tmp;
                };

                processTypeCallback(VistaDataType.PatientAppointments, buildProcessor);
            }
            catch (Exception ex)
            {
                logger.LogError(VistASite.Name + @" - Exception ProcessPatientAppointments - " + ex.ToString());
                if (eventArgsList.ContainsKey(VistaDataType.WorkFlowTypes))
                {
                    UpdateAuditLog(VistaDataType.WorkFlowTypes, ex.ToString());
                }
                throw ex;
            }
            logger.LogFormat(TorsatraLogger.Level.DEBUG, "{0} - End Operation ProcessPatientAppointments", VistASite.Name);
        }

        /// <summary>
        /// Registers the scheduled-admission processor; this is the last of the five operations
        /// counted for WorkFlowTypes.
        /// </summary>
        private void ProcessScheduledAdmissions()
        {
            logger.LogFormat(TorsatraLogger.Level.DEBUG, "{0} - Start Operation ProcessScheduledAdmissions", VistASite.Name);
            Func<Parameter, IEntryProcessor> buildProcessor;

            try
            {

                buildProcessor = param =>
                {
                    var tmp = new ScheduledAdmissionProcessor(writer, param, query);
                    return tmp;
                };

                processTypeCallback(VistaDataType.ScheduledAdmission, buildProcessor);
            }
            catch (Exception ex)
            {
                logger.LogError(VistASite.Name + @" - Exception ProcessScheduledAdmissions - " + ex.ToString());
                if (eventArgsList.ContainsKey(VistaDataType.WorkFlowTypes))
                {
                    UpdateAuditLog(VistaDataType.WorkFlowTypes, ex.ToString());
                }
                throw ex;
            }
            logger.LogFormat(TorsatraLogger.Level.DEBUG, "{0} - End Operation ProcessScheduledAdmissions", VistASite.Name);
        }

        /// <summary>
        /// Unlike the workflow steps, it has no try/catch and no audit update, so an exception goes
        /// straight to ProcessTypes. The processor's Init is called before the callback receives
        /// it.
        /// </summary>
        private void ProcessWaitingList()
        {
            var buildProcessor = new Func<Parameter, IEntryProcessor>(param =>
            {
                var tmp = new WaitingListProcessor(writer, param, query);
                tmp.Init();
                return tmp;
            });

            processTypeCallback(VistaDataType.WaitingList, buildProcessor);
        }

        /// <summary>
        /// Runs the patient-update pass and the new-patient pass in parallel. Both share the
        /// Patient entry, which is finalised once its count reaches 2.
        /// </summary>
        private void ProcessPatients()
        {
            var tasks = new[]
            {
                Task.Factory.StartNew(ProcessUpdatingPatients),
                Task.Factory.StartNew(TaskNewPatients),
            };
            try
            {
                logger.LogFormat(TorsatraLogger.Level.DEBUG, @"{0} - {1} - Operation Patients - Before wait tasks", VistASite.Name, 
                    DateTime.Now.ToString("MM/dd/yyyy hh:mm:ss.fff tt"));
                try
                {
                    // Unlike ProcessWorkFlowTypes, this wait has no timeout and blocks until both
                    // tasks end; task exceptions are logged and swallowed in the same way.
                    Task.WaitAll(tasks);
                }
                catch (AggregateException ae)
                {
                    logger.LogError(VistASite.Name + @" - Exception ProcessPatient wait tasks");
                    ae.Handle((x) =>
                    {
                        logger.LogError(x.ToString());
                        return true;
                    });
                }
            }
            finally
            {
                foreach (var t in tasks)
                {
                    t.Dispose();
                }
                tasks = null;
            }
            logger.LogFormat(TorsatraLogger.Level.DEBUG, @"{0} - {1} - Operation Patients - After wait tasks", VistASite.Name, 
                    DateTime.Now.ToString("MM/dd/yyyy hh:mm:ss.fff tt"));
        }

        /// <summary>
        /// Loads patients new to TORSATRA. The starting patient IEN is read once from TORSATRA for
        /// this site, before the factory is built.
        /// </summary>
        private void TaskNewPatients()
        {
            logger.LogFormat(TorsatraLogger.Level.DEBUG, @"{0} - Start Operation TaskNewPatients", VistASite.Name);
            Func<Parameter, IEntryProcessor> buildProcessor;

            try
            {
            // This call happens outside the factory, so a failure here skips the callback and goes
            // straight to the catch, which counts a Patient operation through UpdateAuditLog.
            string patientIen = TORSATRAFactory.BedManagerOperationsClientWindows.GetVistaPatientIen(VistASite.Name);
            buildProcessor = param =>
            {
                var tmp = new SingleEntryProcessor<Data.Patient>(writer, param);
                // The fetch function takes its date range from the parameter it receives and uses
                // the IEN captured above.
                tmp.Init(p => query.GetPatients(p.StartDateParam, p.EndDateParam, patientIen));
                return tmp;
            };

            processTypeCallback(VistaDataType.Patient, buildProcessor);
            }
            catch (Exception ex)
            {
                logger.LogError(VistASite.Name + @" - Exception TaskNewPatients - " + ex.ToString());
                if (eventArgsList.ContainsKey(VistaDataType.Patient))
                {
                    UpdateAuditLog(VistaDataType.Patient, ex.ToString());
                }
                throw ex;
            }
            logger.LogFormat(TorsatraLogger.Level.DEBUG, @"{0} - End Operation TaskNewPatients", VistASite.Name);
        }

        /// <summary>
        /// Refreshes existing TORSATRA patients from the site. It also creates the Patient progress
        /// entry if the new-patient task has not created it yet, and it always adds one completed
        /// operation in its finally block.
        /// </summary>
        private void ProcessUpdatingPatients()
        {
            logger.LogFormat(TorsatraLogger.Level.DEBUG, "{0} - Start Operation ProcessUpdatingPatients", VistASite.Name);

            try
            {
                // With no Patient parameter the method returns at once; the finally block still
                // runs.
                var param = Parameters.FirstOrDefault(s => s.Type == VistaDataType.Patient);
                if (param == null)
                {
                    return;
                }

                // Both Patient tasks can reach this point concurrently. The ContainsKey test
                // inside the lock ensures the entry is created, set to Running and announced
                // through OnTypeUpdating exactly once.
                lock (eventArgsList)
                {
                    if (!eventArgsList.ContainsKey(VistaDataType.Patient))
                    {
                        eventArgsList.Add(param.Type, new ParameterEventArgs(param));
                        eventArgsList[param.Type].State = ParameterEventArgs.OperationState.Running;
                        eventArgsList[param.Type].CompletedOperations = 0;
                        OnTypeUpdating(eventArgsList[param.Type]);
                    }
                }

                // When the setting is off, no patient is updated; the finally block still adds
                // this task's completion to the Patient count of 2.
                if (!IsUpdatePatientsEnabled)
                {
                    return;
                }

                // Asks TORSATRA which patients of this site need an update; with none, the method
                // returns and only the finally block's count remains.
                II vistaId = GetVistAId();
                var patientIens = TORSATRAFactory.BedManagerQueryClientWindows.FilterUpdatingPatients(vistaId);
                if (!patientIens.Any())
                {
                    return;
                }

                var torsatraPatiens = EISFactory.InstanceWindows.GetPatientsByIds(patientIens, null);
                var vistaAdmittedPatientIens = new List<string>();
                II id = null;
                // Collects, for each TORSATRA patient, the identifier whose root matches the site
                // name (case-insensitively); patients without one are left out of the site
                // lookups.
                foreach (var p in torsatraPatiens)
                {
                    if (p.IENList != null && p.IENList.Count > 0)
                    {
                        id = p.IENList.Where(a => a.root.Equals(VistASite.Name, StringComparison.InvariantCultureIgnoreCase)).FirstOrDefault();
                        if (id != null)
                        {
                            vistaAdmittedPatientIens.Add(id.@extension);
                        }
                    }
                }

                // Patients currently admitted at the site are the main source of fresh data.
                var admittedPatients = query.GetAdmittedPatientsForUpdate();

                foreach (var vistaAdmitedPatient in admittedPatients)
                {
                    // Each admitted patient found in the list is removed from it. What remains are
                    // TORSATRA patients the admitted query did not return, and only those are
                    // fetched one by one below.
                    if (vistaAdmittedPatientIens.Contains(vistaAdmitedPatient.IEN))
                    {
                        vistaAdmittedPatientIens.Remove(vistaAdmitedPatient.IEN);
                    }
                }

                foreach (var ien in vistaAdmittedPatientIens)
                {
                    // TORSATRA patients that the admitted query did not return are fetched one by one
                    // by IEN. A null result is skipped later by the null check in the loop.
                    admittedPatients.Add(query.GetPatientByIen(ien));
                }

                // Attending physicians are fetched in one batch. Null ids, empty extensions and
                // extensions equal to the empty GUID string are left out before Distinct.
                var torsatraMedicalPersons = EISFactory.InstanceWindows.GetMedicalPersonsByIds(torsatraPatiens.Select(a => a.AttendingPhysicianId)
                                .Where(b => (b != null && !string.IsNullOrEmpty(b.@extension)) && (!b.@extension.Equals(Guid.Empty.ToString()))).Distinct().ToList());

                Facade.Data.Patient torsatraPatient = null;
                string torsatraPatientAttendingPhysicianIen = null;
                string vistaPatientAttendingPhysicianIen = null;

                // One patient writer is shared by all updates and disposed when the loop ends.
                using (var patientWriter = writer.MakeEntityWriter<Data.Patient>() as PatientWriter)
                {
                    foreach (var p in admittedPatients)
                    {
                        if (p != null)
                        {
                            // Site and TORSATRA patients are paired by SSN; a site patient with no
                            // TORSATRA match is skipped.
                            torsatraPatient = torsatraPatiens.Where(a => a.SSN.extension == p.SocialSecurityNumber).FirstOrDefault();
                            if (torsatraPatient != null)
                            {
                                if (torsatraPatient.AttendingPhysicianId != null)
                                {
                                    try
                                    {
                                        // A physician id with no loaded match makes FirstOrDefault
                                        // return null, so reading .Ien throws; the catch turns
                                        // that into a null IEN.
                                        torsatraPatientAttendingPhysicianIen = torsatraMedicalPersons.Where(a => a.Id.extension.Equals(torsatraPatient.AttendingPhysicianId.extension, StringComparison.InvariantCultureIgnoreCase)).FirstOrDefault().Ien;
                                    }
                                    catch
                                    {
                                        torsatraPatientAttendingPhysicianIen = null;
                                    }
                                }
                                else
                                {
                                    torsatraPatientAttendingPhysicianIen = null;
                                }

                                // Both IEN variables are set on every pass, so no value carries
                                // over from the previous patient.
                                if (p.AttendingPhysician != null)
                                {
                                    vistaPatientAttendingPhysicianIen = p.AttendingPhysician.IEN;
                                }
                                else
                                {
                                    vistaPatientAttendingPhysicianIen = null;
                                }

                                // When both systems name the same attending physician, the site
                                // value is replaced by a NewPerson with IEN "-100" and the same
                                // name before the writer compares the records.
                                if (p.AttendingPhysician != null && torsatraPatientAttendingPhysicianIen == vistaPatientAttendingPhysicianIen)
                                    p.AttendingPhysician = new Data.NewPerson() { IEN = "-100", Name = p.AttendingPhysician.Name };

                                CheckForUpdatePatient(patientWriter, p, torsatraPatient);
                            }
                        }
                    }
                }


                patientIens = null;
                torsatraPatiens = null;
                admittedPatients = null;
                torsatraMedicalPersons = null;
            }
            catch (Exception ex)
            {
                // The entry is marked Failed and the message is appended in the same format as
                // UpdateAuditLog. Counting is left to the finally block, so a failure is counted
                // once.
                lock (eventArgsList)
                {
                    logger.LogError(VistASite.Name + " - Exception ProcessUpdatingPatients - " + ex.ToString());
                    eventArgsList[VistaDataType.Patient].State = ParameterEventArgs.OperationState.Failed;
                    if (string.IsNullOrEmpty(eventArgsList[VistaDataType.Patient].ErrorMessage))
                    {
                        eventArgsList[VistaDataType.Patient].ErrorMessage = ex.ToString();
                    }
                    else
                    {
                        eventArgsList[VistaDataType.Patient].ErrorMessage = eventArgsList[VistaDataType.Patient].ErrorMessage + " \r\n " + ex.ToString();
                    }
                }
                throw ex;
            }
            finally
            {
                // Example: this pass finishes first and the count becomes 1; when the new-patient
                // path later adds its operation, the count reaches 2 and whichever path is second
                // finalises and removes the entry.
                lock (eventArgsList)
                {
                    eventArgsList[VistaDataType.Patient].CompletedOperations += 1;
                    if (eventArgsList[VistaDataType.Patient].CompletedOperations == 2)
                    {
                        base.FinaliseAuditLog(eventArgsList[VistaDataType.Patient]);
                        eventArgsList.Remove(VistaDataType.Patient);
                    }
                }
                logger.LogFormat(TorsatraLogger.Level.DEBUG, "{0} - End Operation ProcessUpdatingPatients", VistASite.Name);
            }
        }

        /// <summary>
        /// Hands one matched pair to the writer and records the result under the "UpdatePacients"
        /// progress record of the Patient entry.
        /// </summary>
        private void CheckForUpdatePatient(PatientWriter patientWriter, Data.Patient vistaPatient, Facade.Data.Patient torsatraPatient)
        {
            try
            {
                // Only a true result counts as a success; a pair the writer leaves unchanged adds
                // nothing to either counter.
                bool updated = patientWriter.UpdateOldEntity(vistaPatient, torsatraPatient);

                if (updated)
                {
                    ParameterEventArgs.Info info =
                        GetInfo("UpdatePacients", eventArgsList[VistaDataType.Patient]);
                    info.ProcessedWithSuccesEntries += 1;
                }
            }
            catch (Exception ex)
            {
                // A writer failure is counted and logged by SSN and then swallowed, so the
                // remaining patients are still processed.
                ParameterEventArgs.Info info =
                        GetInfo("UpdatePacients", eventArgsList[VistaDataType.Patient]);
                info.ProcessedWithFaildEntries += 1;
                logger.LogFormat(TorsatraLogger.Level.ERROR, "Update patient data with ssn {0} failed: {1}",
                  torsatraPatient.SSN.extension, ex);
            }
        }
        #endregion Methods 

        #region Protected Methods 

        /// <summary>
        /// The order is fixed. The lookup types run one after another on this thread, then
        /// ProcessPatients and ProcessWorkFlowTypes each block until their tasks finish, so later
        /// types start only after earlier ones return.
        /// </summary>
        protected override void ProcessTypes(ProcessTypeCallback callback)
        {
            // Stored first, because every step below reaches the callback through this field.
            processTypeCallback = callback;

            // Specialties
            var param = Parameters.FirstOrDefault(s => s.Type == VistaDataType.Specialty);
            if (param != null)
            {
                // param is used only to test whether the type was requested; the fetch functions
                // here ignore the parameter passed to them.
                ProcessCommonType<Data.Specialty>(VistaDataType.Specialty, p => query.GetSpecialties());
            }

            // FacilityTreatingSpecialty
            param = Parameters.FirstOrDefault(s => s.Type == VistaDataType.FacilityTreatingSpecialty);
            if (param != null)
            {
                ProcessCommonType<Data.FacilityTreatingSpecialty>(VistaDataType.FacilityTreatingSpecialty, p => query.GetFacilityTreatingSpecialties());
            }

            // FacilityMovementType
            param = Parameters.FirstOrDefault(s => s.Type == VistaDataType.FacilityMovementType);
            if (param != null)
            {
                ProcessCommonType<FacilityMovementType>(VistaDataType.FacilityMovementType,
                                                                p => query.GetFacilityMovementTypes());
            }

            // OrderableItem
            param = Parameters.FirstOrDefault(s => s.Type == VistaDataType.OrderableItem);
            if (param != null)
            {
                ProcessCommonType<OrderableItem>(VistaDataType.OrderableItem,
                                                                p => query.GetOrderableItems());
            }

            // HospitalLocation
            param = Parameters.FirstOrDefault(s => s.Type == VistaDataType.HospitalLocation);
            if (param != null)
            {
                ProcessCommonType<HospitalLocation>(VistaDataType.HospitalLocation,
                                                    p => query.GetHospitalLocations());
            }

            // WardLocation
            param = Parameters.FirstOrDefault(s => s.Type == VistaDataType.WardLocation);
            if (param != null)
            {
                ProcessCommonType<WardLocation>(VistaDataType.WardLocation,
                                                p => query.GetWardLocations());
            }

            // RoomBed
            param = Parameters.FirstOrDefault(s => s.Type == VistaDataType.RoomBed);
            if (param != null)
            {
                ProcessCommonType<RoomBed>(VistaDataType.RoomBed,
                                           p => query.GetRoomBeds());
            }

            // MedicalCenterDivision
            param = Parameters.FirstOrDefault(s => s.Type == VistaDataType.MedicalCenterDivision);
            if (param != null)
            {
                ProcessCommonType<Data.MedicalCenterDivision>(VistaDataType.MedicalCenterDivision,
                                                              p => query.GetMedicalCenterDivisions());
            }

            // Patient
            param = Parameters.FirstOrDefault(s => s.Type == VistaDataType.Patient);
            // Patients come before the workflow types, so patient records are refreshed before
            // movements and orders are processed.
            if (param != null)
            {
                ProcessPatients();
            }

            // WaitingList
            param = Parameters.FirstOrDefault(s => s.Type == VistaDataType.WaitingList);
            if (param != null)
            {
                ProcessWaitingList();
            }

            // WorkFlowTypes
            param = Parameters.FirstOrDefault(s => s.Type == VistaDataType.WorkFlowTypes);
            // Runs last; it waits for all five workflow operations, up to the 12-hour limit in
            // ProcessWorkFlowTypes.
            if (param != null)
            {
                ProcessWorkFlowTypes();
            }
        }

        #endregion Protected Methods 
    }
}
