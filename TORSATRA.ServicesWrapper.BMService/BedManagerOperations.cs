/*
 * Client side of a WCF service contract for the bed manager's operations.
 * IBedManagerOperationsService declares each operation, and BedManagerOperationsClient implements
 * the same interface by passing each call unchanged to the channel that ClientBase builds from a
 * named endpoint configuration. Neither type holds any state of its own beyond that channel. The
 * client adds no checks, conversions or retries, so a caller gets back exactly what the service
 * returns or faults with.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using MinoTia.HL7.ITS;
using TORSATRA.DataContracts;
using TORSATRA.FaultContracts;

namespace TORSATRA.ServicesWrapper.BMService
{
    /// <summary>
    /// The bed manager's operations service: writes of staff, bed cleaning, waiting list, VistA
    /// events and orders, job logs and import bookkeeping, and the reads that go with them.
    /// </summary>
    [ServiceContract]
    public interface IBedManagerOperationsService
    {
        /// <summary>
        /// No operation here sets Name, Action or IsOneWay, so each operation's wire name comes
        /// from its method name and every void operation is request-reply. Renaming a method
        /// therefore breaks the match with the service unless the service's contract is renamed the
        /// same way, and a void call still waits for the service's reply and receives its faults.
        /// </summary>
        [OperationContract]
        void CreateBedStaff(BedStaff bedStaff);

        [OperationContract]
        void DeleteBedStaff(II bedId);

        [OperationContract]
        void CreateEmsStaff(EmsStaff emsStaff);

        [OperationContract]
        void UpdateEmsStaff(EmsStaff emsStaff);

        [OperationContract]
        void DeleteEmsStaff(II emsStaffId);

        [OperationContract]
        EmsStaff GetEmsStaff(II emsStaffId);

        /// <summary>
        /// This is the only operation with a declared fault. A fault with EntityNotFoundException
        /// detail reaches the caller as FaultException&lt;EntityNotFoundException&gt;, with the
        /// text in Detail.ErrorMessage. The other operations declare none, so their service faults
        /// arrive as untyped FaultException.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(EntityNotFoundException))]
        BedCleaningOperation GetBedCleaningOperation(II bedCleaningId, II bedId);

        [OperationContract]
        void UpdateBedCleaningOperation(BedCleaningOperation bedCleaningOperation);

        [OperationContract]
        BedUnavailable GetBedUnavailable(II bedUnavailableId, II bedId);

        [OperationContract]
        void InsertBedUnavailableHistory(BedUnavailableHistory bedUnavailableHistory);

        [OperationContract]
        void DeleteIconAssociation(Guid patientUid);

        /// <summary>
        /// facilityIdList is a single string that goes over the wire as it is; the client does not
        /// split it or check its format.
        /// </summary>
        [OperationContract]
        List<LoggedUser> GetLoggedUsers(string domainId, string facilityIdList);

        [OperationContract]
        void InsertLoggedUsers(LoggedUser loggedUser);

        [OperationContract]
        PatientLocation GetPatientLocation(II patientId);

        [OperationContract]
        Transfer GetTransfer(II transferId);

        [OperationContract]
        WaitingListItem GetWaitingListItem(II waitingListItemId, string patientUid);

        [OperationContract]
        void UpdateWaitingListItem(WaitingListItem waitingListItem);

        [OperationContract]
        int AddLogEntry(JobLogInfo jobLog);

        [OperationContract]
        void UpdateLogEntry(JobLogInfo jobLog);

        /// <summary>
        /// The site id is a plain string here, while ManageDeletedMovements and
        /// UpdateMovementsWithoutBed take it as II, so callers pass different forms for the
        /// different operations.
        /// </summary>
        [OperationContract]
        List<VistaOperation> GetData(string vistaSiteId);

        [OperationContract]
        void UpdateData(VistaOperation vistaOperation);

        [OperationContract]
        AdmissionEvent GetAdmissionEvent(II admissionId);

        [OperationContract]
        void UpdateAdmissionEvent(AdmissionEvent admissionEvent);

        [OperationContract]
        MovementEvent GetMovementEvent(II movementId);

        [OperationContract]
        void UpdateMovementEvent(MovementEvent movementEvent);

        [OperationContract]
        DischargeEvent GetDischargeEvent(II dischargeId);

        [OperationContract]
        void UpdateDischargeEvent(DischargeEvent dischargeEvent);

        [OperationContract]
        SpecialtyTransfer GetSpecialtyTransfer(II specialtyTransferId);

        [OperationContract]
        void UpdateSpecialtyTransfer(SpecialtyTransfer specialtyTransfer);

        [OperationContract]
        void CreateBedSwitch(BedSwitch bedSwitch);

        [OperationContract]
        AdmissionOrder GetAdmissionOrder(II orderId);

        [OperationContract]
        void UpdateAdmissionOrder(AdmissionOrder order);

        [OperationContract]
        MovementOrder GetMovementOrder(II orderId);

        [OperationContract]
        void UpdateMovementOrder(MovementOrder order);

        [OperationContract]
        DischargeOrder GetDischargeOrder(II orderId);

        [OperationContract]
        void UpdateDischargeOrder(DischargeOrder order);

        [OperationContract]
        string GetVistaPatientIen(string vistaSiteName);

        /// <summary>
        /// movementIens, vistaSiteName and, in the next operation, movementsWardsAndBeds are passed
        /// on unchanged; the client builds and checks none of them.
        /// </summary>
        [OperationContract]
        void ManageDeletedMovements(string movementIens, II vistaSiteId, string vistaSiteName);

        [OperationContract]
        void UpdateMovementsWithoutBed(string movementsWardsAndBeds, II vistaSiteId);

        [OperationContract]
        void SaveLevelOfCare(LevelOfCareData levelOfCare);

        [OperationContract]
        void InsertWaitingListItem(WaitingListItem waitingListItem);

        [OperationContract]
        void InsertAppointmentEvent(AppointmentEvent appointmentEvent);

        [OperationContract]
        void InsertScheduledAdmissionEvent(ScheduledAdmissionEvent scheduledAdmissionEvent);
    }

    public partial class BedManagerOperationsClient : ClientBase<IBedManagerOperationsService>, IBedManagerOperationsService
    {
        /// <summary>
        /// endpointConfigurationName must name a client endpoint for this contract in the
        /// application's configuration, from which ClientBase takes the binding and address. No
        /// such endpoint makes construction throw.
        /// </summary>
        public BedManagerOperationsClient(string endpointConfigurationName) : base(endpointConfigurationName)
        {
        }

        public void CreateBedStaff(BedStaff bedStaff)
        {
            // Each method below forwards to base.Channel and blocks until the reply. After a
            // communication failure the channel is Faulted and every later call on this client
            // fails, so the caller has to Abort it and create a new client.
            base.Channel.CreateBedStaff(bedStaff);
        }

        public void DeleteBedStaff(II bedId)
        {
            base.Channel.DeleteBedStaff(bedId);
        }

        public void CreateEmsStaff(EmsStaff emsStaff)
        {
            // The argument is serialized into the request message, so changes the service makes to
            // its copy never reach the caller's object. Read the staff back with GetEmsStaff to
            // see the stored values.
            base.Channel.CreateEmsStaff(emsStaff);
        }

        public void UpdateEmsStaff(EmsStaff emsStaff)
        {
            // As with the create call, the caller's object is not refreshed from the service.
            base.Channel.UpdateEmsStaff(emsStaff);
        }

        public void DeleteEmsStaff(II emsStaffId)
        {
            base.Channel.DeleteEmsStaff(emsStaffId);
        }

        public EmsStaff GetEmsStaff(II emsStaffId)
        {
            return base.Channel.GetEmsStaff(emsStaffId);
        }

        public BedCleaningOperation GetBedCleaningOperation(II bedCleaningId, II bedId)
        {
            // Nothing is caught here, so a FaultException<EntityNotFoundException> from the
            // service passes straight to the caller.
            return base.Channel.GetBedCleaningOperation(bedCleaningId, bedId);
        }

        public void UpdateBedCleaningOperation(BedCleaningOperation bedCleaningOperation)
        {
            // The service's changes to the operation are not copied back into
            // bedCleaningOperation.
            base.Channel.UpdateBedCleaningOperation(bedCleaningOperation);
        }

        public BedUnavailable GetBedUnavailable(II bedUnavailableId, II bedId)
        {
            return base.Channel.GetBedUnavailable(bedUnavailableId, bedId);
        }

        public void InsertBedUnavailableHistory(BedUnavailableHistory bedUnavailableHistory)
        {
            base.Channel.InsertBedUnavailableHistory(bedUnavailableHistory);
        }

        public void DeleteIconAssociation(Guid patientUid)
        {
            base.Channel.DeleteIconAssociation(patientUid);
        }

        public List<LoggedUser> GetLoggedUsers(string domainId, string facilityIdList)
        {
            // The list is a new one made from the reply on each call; changing it touches neither
            // the service nor later results.
            return base.Channel.GetLoggedUsers(domainId, facilityIdList);
        }

        public void InsertLoggedUsers(LoggedUser loggedUser)
        {
            base.Channel.InsertLoggedUsers(loggedUser);
        }

        public PatientLocation GetPatientLocation(II patientId)
        {
            return base.Channel.GetPatientLocation(patientId);
        }

        public Transfer GetTransfer(II transferId)
        {
            return base.Channel.GetTransfer(transferId);
        }

        public WaitingListItem GetWaitingListItem(II waitingListItemId, string patientUid)
        {
            return base.Channel.GetWaitingListItem(waitingListItemId, patientUid);
        }

        public void UpdateWaitingListItem(WaitingListItem waitingListItem)
        {
            base.Channel.UpdateWaitingListItem(waitingListItem);
        }

        public int AddLogEntry(JobLogInfo jobLog)
        {
            // The int is the service's reply as it stands; the client gives it no meaning of its
            // own.
            return base.Channel.AddLogEntry(jobLog);
        }

        public void UpdateLogEntry(JobLogInfo jobLog)
        {
            // Sends the whole jobLog again, so the caller keeps the object it passed to
            // AddLogEntry or builds an equal one.
            base.Channel.UpdateLogEntry(jobLog);
        }

        public List<VistaOperation> GetData(string vistaSiteId)
        {
            // A new list from the reply on each call, as with GetLoggedUsers.
            return base.Channel.GetData(vistaSiteId);
        }

        public void UpdateData(VistaOperation vistaOperation)
        {
            // Sends one VistaOperation per call, so each item of a GetData result is written back
            // with its own request-reply round trip.
            base.Channel.UpdateData(vistaOperation);
        }

        public AdmissionEvent GetAdmissionEvent(II admissionId)
        {
            return base.Channel.GetAdmissionEvent(admissionId);
        }

        public void UpdateAdmissionEvent(AdmissionEvent admissionEvent)
        {
            // The event-update operations from here to UpdateSpecialtyTransfer each send one whole
            // object per call. The caller's object is not refreshed from the reply.
            base.Channel.UpdateAdmissionEvent(admissionEvent);
        }

        public MovementEvent GetMovementEvent(II movementId)
        {
            return base.Channel.GetMovementEvent(movementId);
        }

        public void UpdateMovementEvent(MovementEvent movementEvent)
        {
            base.Channel.UpdateMovementEvent(movementEvent);
        }

        public DischargeEvent GetDischargeEvent(II dischargeId)
        {
            return base.Channel.GetDischargeEvent(dischargeId);
        }

        public void UpdateDischargeEvent(DischargeEvent dischargeEvent)
        {
            base.Channel.UpdateDischargeEvent(dischargeEvent);
        }

        public SpecialtyTransfer GetSpecialtyTransfer(II specialtyTransferId)
        {
            return base.Channel.GetSpecialtyTransfer(specialtyTransferId);
        }

        public void UpdateSpecialtyTransfer(SpecialtyTransfer specialtyTransfer)
        {
            base.Channel.UpdateSpecialtyTransfer(specialtyTransfer);
        }

        public void CreateBedSwitch(BedSwitch bedSwitch)
        {
            // Like the other void operations, this waits for the service's reply, so a fault
            // raised by the service surfaces here as an exception.
            base.Channel.CreateBedSwitch(bedSwitch);
        }

        public AdmissionOrder GetAdmissionOrder(II orderId)
        {
            return base.Channel.GetAdmissionOrder(orderId);
        }

        public void UpdateAdmissionOrder(AdmissionOrder order)
        {
            // The order-update operations follow the same pattern as the event updates: one whole
            // order per request, with no result sent back.
            base.Channel.UpdateAdmissionOrder(order);
        }

        public MovementOrder GetMovementOrder(II orderId)
        {
            return base.Channel.GetMovementOrder(orderId);
        }

        public void UpdateMovementOrder(MovementOrder order)
        {
            base.Channel.UpdateMovementOrder(order);
        }

        public DischargeOrder GetDischargeOrder(II orderId)
        {
            return base.Channel.GetDischargeOrder(orderId);
        }

        public void UpdateDischargeOrder(DischargeOrder order)
        {
            base.Channel.UpdateDischargeOrder(order);
        }

        public string GetVistaPatientIen(string vistaSiteName)
        {
            // vistaSiteName goes unchanged, and the string result is returned exactly as the
            // service sends it.
            return base.Channel.GetVistaPatientIen(vistaSiteName);
        }

        public void ManageDeletedMovements(string movementIens, II vistaSiteId, string vistaSiteName)
        {
            base.Channel.ManageDeletedMovements(movementIens, vistaSiteId, vistaSiteName);
        }

        public void UpdateMovementsWithoutBed(string movementsWardsAndBeds, II vistaSiteId)
        {
            base.Channel.UpdateMovementsWithoutBed(movementsWardsAndBeds, vistaSiteId);
        }

        public void SaveLevelOfCare(LevelOfCareData levelOfCare)
        {
            // levelOfCare is serialized as it stands; the client does not check it.
            base.Channel.SaveLevelOfCare(levelOfCare);
        }

        public void InsertWaitingListItem(WaitingListItem waitingListItem)
        {
            // A new waiting list item goes in through this call, while UpdateWaitingListItem
            // changes an existing one. The client does not check which one applies.
            base.Channel.InsertWaitingListItem(waitingListItem);
        }

        public void InsertAppointmentEvent(AppointmentEvent appointmentEvent)
        {
            base.Channel.InsertAppointmentEvent(appointmentEvent);
        }

        public void InsertScheduledAdmissionEvent(ScheduledAdmissionEvent scheduledAdmissionEvent)
        {
            // Like every method of the client, this passes its argument unchanged and adds no
            // handling of its own.
            base.Channel.InsertScheduledAdmissionEvent(scheduledAdmissionEvent);
        }
    }
}
