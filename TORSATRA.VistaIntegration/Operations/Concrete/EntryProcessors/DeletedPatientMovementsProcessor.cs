/*
 * Reconciles the stored patient movements of one VistA site and date range with the movement IENs
 * that VistA reports for the same range, and does all of this work while the processor is being
 * constructed. Movements found only in the database are either refreshed from VistA or sent in
 * batches for deletion. Movements whose admission, transaction type or patient changed are deleted
 * and queued for reinsertion. Date or movement-type changes are written straight onto the stored
 * admission, movement, discharge or specialty-transfer event. New movements, plus any admissions
 * they point to that the database lacks, become one ListEntryProcessor sorted by entered date,
 * with a log checker built from their IENs. Separately, stored movements without a bed get ward
 * and bed identifiers, and a bed is inserted first when VistA knows one that the site's bed list
 * lacks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Text;

using TORSATRA.DataContracts;
using TORSATRA.Facade.Data;
using TORSATRA.Facade.Data.Util;
using TORSATRA.ServicesWrapper;
using TORSATRA.ServicesWrapper.BMService;
using TORSATRA.ServicesWrapper.Configuration;
using TORSATRA.ServicesWrapper.EIS;
using TORSATRA.ServicesWrapper.EVS;
using TORSATRA.ServicesWrapper.Proxy;
using TORSATRA.ServicesWrapper.Security;
using TORSATRA.Utils;
using TORSATRA.VistaIntegration.Data;
using TORSATRA.VistaIntegration.LogCheckers;
using TORSATRA.VistaIntegration.VistA;
using TORSATRA.VistaWorker2.Writer;
using TORSATRA.VistaWorker2.Writer.Implementation.Concrete;
using MinoTia.HL7.ITS;

namespace TORSATRA.VistaIntegration.Operations.Concrete.EntryProcessors
{
    /// <summary>
    /// Synchronizes the patient movements stored in the database with the movements from VistA: updates changed movements, handles deleted ones and queues the new ones for insertion.
    /// </summary>
    public class DeletedPatientMovementsProcessor : MultipleEntryProcessor
    {
        /// <summary>
        /// Holds the job parameters. The constructor requires a movements-type parameter, and its
        /// start and end dates must have values because GetEntitiesProcessor reads them directly.
        /// </summary>
        public Parameter Parameter { get; private set; }
        /// <summary>
        /// Source of VistA movement data, used both for the range query and for single-movement
        /// lookups by IEN.
        /// </summary>
        public IVistAQuery Query { get; private set; }

        /// <summary>
        /// Builds the whole set of entry processors up front. Everything in GetEntitiesProcessor
        /// runs here, including the direct database updates and deletions, rather than when entries
        /// are processed later.
        /// </summary>
        public DeletedPatientMovementsProcessor(IWriterManager writerManager, Parameter parameter, IVistAQuery query)
            : base(writerManager)
        {
            // Any parameter type other than the movements type is rejected before anything is
            // queried.
            if (parameter.Type != TORSATRA.Utils.Common.EMovements)
            {
                throw new InvalidOperationException();
            }

            this.Parameter = parameter;
            this.Query = query;

            // Parameter and Query are assigned first because GetEntitiesProcessor reads both.
            this.InitEntriesProcessor(this.GetEntitiesProcessor());
        }

        /// <summary>
        /// Wraps the list returned by fetchFunc in a ListEntryProcessor and sorts it by entered
        /// date when it is non-empty. The only caller passes PatientMovement as T and null for both
        /// the comparison and the date filter.
        /// </summary>
        private ListEntryProcessor<T> GetEntitiesProcessor<T>(
            Func<IList<T>> fetchFunc,
            Comparison<T> comparison,
            Func<T, DateTime?> filterDateTimeFunc)
        {
            IList<T> entities = fetchFunc();

            if (entities != null && entities.Count > 0)
            {
                // The list is cast to a List of PatientMovement to reach EnteredOnDateTime, so T
                // must be PatientMovement and the fetch must return a List. Sorting puts the
                // earliest-entered movements first, and entries with a null entered date come
                // before all others.
                entities = (entities as List<PatientMovement>).OrderBy(a => a.EnteredOnDateTime).ToList() as List<T>;
            }

            return new ListEntryProcessor<T>(this.WriterManager, entities, filterDateTimeFunc);
        }

        /// <summary>
        /// Built from the IENs of the movements queued for insertion; it stays unset when nothing
        /// is queued.
        /// </summary>
        public IVistaIntegrationLogChecker LogChecker { get; private set; }

        /// <summary>
        /// Compares the database and VistA movement IEN sets for the date range and acts on the
        /// differences. It returns an empty list unless there are new movements to insert, in which
        /// case the list holds the single insert processor.
        /// </summary>
        private IList<IEntryProcessor> GetEntitiesProcessor()
        {
            // The current domain together with the VistA site id forms the II that identifies the
            // site in every bed-manager and EIS call below.
            string currentDomain = SecurityFactory.InstanceWindows.GetCurrentDomain();
            var VistaSite = WriterManager.Site;
            II site = new II(currentDomain, VistaSite.Id);
            var entryProcessors = new List<IEntryProcessor>();

            List<VistaIntegrationLog> logs = new List<VistaIntegrationLog>();

            // These local dates stay in site time for the VistA query; only the converted copies
            // below go to the database calls.
            DateTime startDate = this.Parameter.StartDateParam.Value;
            DateTime endDate = this.Parameter.EndDateParam.Value;
            if (this.Parameter.JobLaunchType == JobLaunchType.Monthly)
            {
                // Monthly runs stretch the end to the last second of its month. For example, an
                // end date on day 10 of a 30-day month becomes day 30 at 23:59:59. The start date
                // is left as given.
                endDate = new DateTime(this.Parameter.EndDateParam.Value.Year, this.Parameter.EndDateParam.Value.Month, DateTime.DaysInMonth(this.Parameter.EndDateParam.Value.Year, this.Parameter.EndDateParam.Value.Month), 23, 59, 59);
            }

            // The database side is queried with UTC bounds converted using the site, while the
            // VistA query further down keeps the unconverted dates.
            DateTime startDateExt = Utilities.ConvertToUtcDateTime(VistaSite, startDate); // convert start date for TORSATRA
            DateTime endDateExt = Utilities.ConvertToUtcDateTime(VistaSite, endDate); // convert end date for TORSATRA

            // Two database views of the range: all stored movement IENs, and stored movements that
            // have no bed. VistA is queried only when either view is non-empty.
            List<MovementIen> movementsInDatabase = TORSATRAFactory.BedManagerQueryClientWindows.GetMovementIens(startDateExt, endDateExt, site);
            List<MovementWithoutBed> movementsWithoutBed = TORSATRAFactory.BedManagerQueryClientWindows.FilterMovementsWithoutBed(startDateExt, endDateExt, site);
            if ((movementsInDatabase != null && movementsInDatabase.Count > 0) || (movementsWithoutBed != null && movementsWithoutBed.Count > 0))
            {
                // Only IEN-level summaries are fetched for the whole range; full movement records
                // are fetched one at a time later, and only where needed.
                IList<PatientMovementIen> vistAMovements = Query.GetPatientMovementIens(startDate, endDate);

                if (vistAMovements != null && vistAMovements.Count > 0)
                {
                    // Keyed by IEN for the lookups below; a duplicate IEN from VistA would make
                    // ToDictionary throw.
                    var vistAMovementsDictionary = vistAMovements.ToDictionary(a => a.IEN);
                    vistAMovements = null;

                    if (movementsInDatabase != null && movementsInDatabase.Count > 0)
                    {
                        // The database side is keyed the same way, and from here on the
                        // dictionaries are used instead of the original lists.
                        Dictionary<string, MovementIen> movementsInDatabaseDictionary = movementsInDatabase.ToDictionary(a => a.Ien);
                        movementsInDatabase = null;

                        // Set differences: database-only IENs are candidates for removal, and
                        // VistA-only IENs are new. For example, database {A,B,C} and VistA {B,C,D}
                        // give remove {A} and insert {D}, and B and C are then checked for
                        // changes.
                        List<string> movementIenToRemove = movementsInDatabaseDictionary.Keys.Except(vistAMovementsDictionary.Keys).ToList();
                        List<string> movementIenToInsert = vistAMovementsDictionary.Keys.Except(movementsInDatabaseDictionary.Keys).ToList();
                        // Collects IENs that exist on both sides but must be deleted and
                        // reinserted; the removal pass uses this list to skip the VistA lookup for
                        // them.
                        List<string> movementIenToUpdate = new List<string>();
                        #region Update

                        MovementIen updateMovVS8 = null;
                        TORSATRA.Facade.Data.Patient patient8 = null;
                        string patientIdTmp = null;
                        // All type-of-movement codes are loaded once, so the loop below matches
                        // codes in memory instead of calling the vocabulary service for each
                        // movement.
                        List<CD> codes = EVSFactory.InstanceWindows.GetCodes(new CodeFilterParameters { VocabularyDomain = Vocabulary.TypeOfMovement.ToString(), MaxSelectedCodes = Int32.MaxValue }).ToList();
                        CD movementType = null;

                        AdmissionEvent admissionEvents = null;
                        MovementEvent movementEvents = null;
                        DischargeEvent dischargeEvents = null;
                        SpecialtyTransfer specialtyTransfers = null;

                        // Only IENs present on both sides find a stored movement; VistA-only IENs
                        // fall into the catch and are skipped.
                        foreach (var pm in vistAMovementsDictionary.Values)
                        {
                            try
                            {
                                // The indexer throws for an absent key, and the catch turns that
                                // into null.
                                updateMovVS8 = movementsInDatabaseDictionary[pm.IEN];
                            }
                            catch
                            {
                                updateMovVS8 = null;
                            }

                            if (updateMovVS8 != null)
                            {
                                // The VistA entered date is converted with the site before it is
                                // compared with the stored entered date.
                                DateTime peDate = Utilities.ConvertToUtcDateTime(VistaSite, pm.EnteredDate);
                                // Only the first character of the VistA transaction type is
                                // compared, so "2.1" and "2" count as the same type. A change of
                                // admission, entered date or type leads into the first branch;
                                // otherwise only the movement date and movement type are checked.
                                if ((updateMovVS8.CurrentAdmissionIen != pm.CurrentAdmissionIen || updateMovVS8.EnteredDate != peDate || pm.TransactionTypeId.Substring(0, 1) != updateMovVS8.TransactionTypeId))
                                {
                                    // A changed admission or transaction type sends the movement
                                    // to delete-and-reinsert by adding it to all three lists. It
                                    // cannot already be in the insert list, because it exists in
                                    // the database.
                                    if (updateMovVS8.CurrentAdmissionIen != pm.CurrentAdmissionIen || pm.TransactionTypeId.Substring(0, 1) != updateMovVS8.TransactionTypeId)
                                    {
                                        movementIenToRemove.Add(pm.IEN);
                                        movementIenToUpdate.Add(pm.IEN);
                                        movementIenToInsert.Add(pm.IEN);
                                    }
                                    else
                                    {
                                        // Only the entered date differs here, so the stored
                                        // patient is looked up to see whether the movement now
                                        // belongs to another patient.
                                        patient8 = EISFactory.InstanceWindows.GetPatientById(new II(currentDomain, updateMovVS8.PatientUid), VistaSite.Name);
                                        patientIdTmp = null;
                                        if (patient8 != null)
                                            try
                                            {
                                                // Takes the patient's IEN for this site. When no IEN
                                                // has the site name as its root, FirstOrDefault
                                                // returns null, the member access throws, and the
                                                // catch leaves null.
                                                patientIdTmp = patient8.IENList.Where(a => a.root.Equals(VistaSite.Name, StringComparison.InvariantCultureIgnoreCase)).FirstOrDefault().extension;
                                            }
                                            catch
                                            {
                                                patientIdTmp = null;
                                            }
                                        // A null or different patient IEN sends the movement to
                                        // delete-and-reinsert; a matching one leaves the stored
                                        // movement as it is.
                                        if (patientIdTmp != pm.PatientIen)
                                        {
                                            movementIenToRemove.Add(pm.IEN);
                                            movementIenToUpdate.Add(pm.IEN);
                                            movementIenToInsert.Add(pm.IEN);
                                        }
                                    }
                                }
                                else
                                {
                                    // The stored type code has the form site name, underscore,
                                    // IEN, so the part after the first underscore is compared with
                                    // the VistA type IEN. For example, a stored code "X_12"
                                    // matches VistA "12". When there is no underscore, IndexOf
                                    // gives -1 and the whole code is compared.
                                    DateTime mvDate = Utilities.ConvertToUtcDateTime(VistaSite, pm.MovementDate);
                                    if (updateMovVS8.MovementDate != mvDate || (!String.IsNullOrEmpty(updateMovVS8.TypeOfMovementCode) && updateMovVS8.TypeOfMovementCode.Substring(updateMovVS8.TypeOfMovementCode.IndexOf("_") + 1) != pm.TypeOfMovementIen || String.IsNullOrEmpty(updateMovVS8.TypeOfMovementCode) && !String.IsNullOrEmpty(pm.TypeOfMovementIen)))
                                    {
                                        // movementType stays null when the VistA type is empty,
                                        // unchanged, or has no matching code; the event updates
                                        // below then either clear the type or keep the stored one.
                                        movementType = null;
                                        if (String.IsNullOrEmpty(updateMovVS8.TypeOfMovementCode))
                                        {
                                            if (!String.IsNullOrEmpty(pm.TypeOfMovementIen))
                                            {
                                                // Codes are matched case-insensitively against site
                                                // name plus "_" plus the VistA type IEN, which is
                                                // the same form the stored code is split on above.
                                                movementType = codes.Where(a => a.code.Equals(VistaSite.Name + "_" + pm.TypeOfMovementIen, StringComparison.InvariantCultureIgnoreCase)).FirstOrDefault();
                                            }
                                        }
                                        else
                                            if (!String.IsNullOrEmpty(pm.TypeOfMovementIen) && updateMovVS8.TypeOfMovementCode.Substring(updateMovVS8.TypeOfMovementCode.IndexOf("_") + 1) != pm.TypeOfMovementIen)
                                            {
                                                movementType = codes.Where(a => a.code.Equals(VistaSite.Name + "_" + pm.TypeOfMovementIen, StringComparison.InvariantCultureIgnoreCase)).FirstOrDefault();
                                            }

                                        // The stored transaction type picks which event to fetch
                                        // and update: 1 admission, 2 movement, 3 discharge, 6
                                        // specialty transfer. Any other type gets no update here.
                                        if (updateMovVS8.TransactionTypeId == "1")
                                        {
                                            admissionEvents = TORSATRAFactory.BedManagerOperationsClientWindows.GetAdmissionEvent(new II(currentDomain, updateMovVS8.Id.ToString()));
                                            // The event date always takes the converted VistA
                                            // movement date. An empty VistA type clears the type,
                                            // a found code replaces it, and a type with no
                                            // matching code leaves the stored type unchanged.
                                            admissionEvents.AdmissionDate = mvDate;
                                            if (String.IsNullOrEmpty(pm.TypeOfMovementIen))
                                            {
                                                admissionEvents.MovementType = null;
                                            }
                                            else if (movementType != null)
                                            {
                                                admissionEvents.MovementType = movementType;
                                            }
                                            TORSATRAFactory.BedManagerOperationsClientWindows.UpdateAdmissionEvent(admissionEvents);
                                            admissionEvents = null;
                                        }
                                        else if (updateMovVS8.TransactionTypeId == "2")
                                        {
                                            // Same pattern as the admission branch, applied to the
                                            // movement event.
                                            movementEvents = TORSATRAFactory.BedManagerOperationsClientWindows.GetMovementEvent(new II(currentDomain, updateMovVS8.Id.ToString()));
                                            movementEvents.MovementDate = mvDate;
                                            if (String.IsNullOrEmpty(pm.TypeOfMovementIen))
                                            {
                                                movementEvents.MovementType = null;
                                            }
                                            else if (movementType != null)
                                            {
                                                movementEvents.MovementType = movementType;
                                            }
                                            TORSATRAFactory.BedManagerOperationsClientWindows.UpdateMovementEvent(movementEvents);
                                            movementEvents = null;
                                        }
                                        else if (updateMovVS8.TransactionTypeId == "3")
                                        {
                                            // Same pattern for discharge events, where the
                                            // movement date goes into the discharge date.
                                            dischargeEvents = TORSATRAFactory.BedManagerOperationsClientWindows.GetDischargeEvent(new II(currentDomain, updateMovVS8.Id.ToString()));
                                            dischargeEvents.DischargedDate = mvDate;
                                            if (String.IsNullOrEmpty(pm.TypeOfMovementIen))
                                            {
                                                dischargeEvents.MovementType = null;
                                            }
                                            else if (movementType != null)
                                            {
                                                dischargeEvents.MovementType = movementType;
                                            }
                                            TORSATRAFactory.BedManagerOperationsClientWindows.UpdateDischargeEvent(dischargeEvents);
                                            dischargeEvents = null;
                                        }
                                        else if (updateMovVS8.TransactionTypeId == "6")
                                        {
                                            // Specialty transfers carry the date and type under
                                            // different property names but follow the same rules.
                                            specialtyTransfers = TORSATRAFactory.BedManagerOperationsClientWindows.GetSpecialtyTransfer(new II(currentDomain, updateMovVS8.Id.ToString()));
                                            specialtyTransfers.DateTime = mvDate;
                                            if (String.IsNullOrEmpty(pm.TypeOfMovementIen))
                                            {
                                                specialtyTransfers.TypeOfMovement = null;
                                            }
                                            else if (movementType != null)
                                            {
                                                specialtyTransfers.TypeOfMovement = movementType;
                                            }
                                            TORSATRAFactory.BedManagerOperationsClientWindows.UpdateSpecialtyTransfer(specialtyTransfers);
                                            specialtyTransfers = null;
                                        }
                                    }
                                }
                            }
                        }
                        #endregion
                        // The working references of the update pass are cleared here; nothing
                        // later reads them.
                        codes = null; updateMovVS8 = null; patient8 = null; patientIdTmp = null; movementType = null;
                        admissionEvents = null; movementEvents = null; dischargeEvents = null; specialtyTransfers = null;

                        // The removal pass covers the database-only IENs plus the IENs queued for
                        // delete-and-reinsert.
                        if (movementIenToRemove.Count > 0)
                        {
                            #region Remove

                            PatientMovement pm2 = null;
                            MovementIen updateMovVS7 = null;
                            StringBuilder ienString = new StringBuilder();
                            int countDel = 0;
                            foreach (var itemIen in movementIenToRemove)
                            {
                                // IENs queued for reinsertion go straight to deletion. For the
                                // others, VistA is asked for the movement by IEN, since a movement
                                // missing from the range result may still be returned by IEN.
                                if (!movementIenToUpdate.Contains(itemIen))
                                {
                                    pm2 = Query.GetPatientMovementByIen(itemIen);
                                }
                                else
                                {
                                    pm2 = null;
                                }

                                // A movement that VistA still returns is kept, and its entered and
                                // event dates are refreshed from VistA; only movements VistA no
                                // longer returns are deleted.
                                if (pm2 != null)
                                {
                                    try
                                    {
                                        updateMovVS7 = movementsInDatabaseDictionary[itemIen];
                                    }
                                    catch
                                    {
                                        updateMovVS7 = null;
                                    }
                                    if (updateMovVS7 != null)
                                    {
                                        if (updateMovVS7.TransactionTypeId == "1")
                                        {
                                            admissionEvents = TORSATRAFactory.BedManagerOperationsClientWindows.GetAdmissionEvent(new II(currentDomain, updateMovVS7.Id.ToString()));
                                            // A missing VistA entered date falls back to the
                                            // current UTC time, and the event date is converted
                                            // from the VistA movement date. Transaction type 6 has
                                            // no refresh branch here.
                                            admissionEvents.EnteredDate = pm2.EnteredOnDateTime.HasValue ? Utilities.ConvertToUtcDateTime(VistaSite, pm2.EnteredOnDateTime.Value) : DateTime.UtcNow;
                                            admissionEvents.AdmissionDate = Utilities.ConvertToUtcDateTime(VistaSite, pm2.DateTime);
                                            TORSATRAFactory.BedManagerOperationsClientWindows.UpdateAdmissionEvent(admissionEvents);
                                            admissionEvents = null;
                                        }
                                        else if (updateMovVS7.TransactionTypeId == "2")
                                        {
                                            // Same refresh for movement events.
                                            movementEvents = TORSATRAFactory.BedManagerOperationsClientWindows.GetMovementEvent(new II(currentDomain, updateMovVS7.Id.ToString()));
                                            movementEvents.EnteredDate = pm2.EnteredOnDateTime.HasValue ? Utilities.ConvertToUtcDateTime(VistaSite, pm2.EnteredOnDateTime.Value) : DateTime.UtcNow;
                                            movementEvents.MovementDate = Utilities.ConvertToUtcDateTime(VistaSite, pm2.DateTime);
                                            TORSATRAFactory.BedManagerOperationsClientWindows.UpdateMovementEvent(movementEvents);
                                            movementEvents = null;
                                        }
                                        else if (updateMovVS7.TransactionTypeId == "3")
                                        {
                                            // Same refresh for discharge events, written to the
                                            // discharge date.
                                            dischargeEvents = TORSATRAFactory.BedManagerOperationsClientWindows.GetDischargeEvent(new II(currentDomain, updateMovVS7.Id.ToString()));
                                            dischargeEvents.EnteredDate = pm2.EnteredOnDateTime.HasValue ? Utilities.ConvertToUtcDateTime(VistaSite, pm2.EnteredOnDateTime.Value) : DateTime.UtcNow;
                                            dischargeEvents.DischargedDate = Utilities.ConvertToUtcDateTime(VistaSite, pm2.DateTime);
                                            TORSATRAFactory.BedManagerOperationsClientWindows.UpdateDischargeEvent(dischargeEvents);
                                            dischargeEvents = null;
                                        }
                                    }
                                }
                                else
                                {
                                    // IENs are joined as a comma-terminated list and sent ten at a
                                    // time. For example, 23 deletions give calls with 10, 10 and 3
                                    // IENs, the last one coming from the flush after the loop.
                                    ienString.Append(itemIen);
                                    ienString.Append(",");
                                    countDel++;
                                    if (countDel == 10)
                                    {
                                        TORSATRAFactory.BedManagerOperationsClientWindows.ManageDeletedMovements(
                                            ienString.ToString(), site, VistaSite.Name);
                                        countDel = 0;
                                        ienString.Clear();
                                    }
                                }
                            }
                            // Sends the final partial batch; without this step up to nine
                            // deletions would never be sent.
                            if (countDel > 0)
                            {
                                TORSATRAFactory.BedManagerOperationsClientWindows.ManageDeletedMovements(
                                    ienString.ToString(), site, VistaSite.Name);
                            }
                            ienString = null; pm2 = null; updateMovVS7 = null; admissionEvents = null; movementEvents = null; dischargeEvents = null;

                            #endregion
                        }
                        // Lookups against the database movements are finished; only the VistA
                        // dictionary is needed from here on.
                        movementsInDatabaseDictionary = null;
                        if (movementIenToInsert.Count > 0)
                        {
                            #region Insert

                            // Keys come from the insert list, which has no duplicates: each VistA
                            // IEN is visited once, and the IENs added during the update pass were
                            // never in the original insert set. A duplicate would make Add throw.
                            Dictionary<string, PatientMovementIen> movementsForInsert = new Dictionary<string, PatientMovementIen>();
                            foreach (var item in movementIenToInsert)
                            {
                                movementsForInsert.Add(item, vistAMovementsDictionary[item]);
                            }

                            // GetMovementsForIens runs immediately inside this call and fetches
                            // the full records from VistA; the processor receives them sorted by
                            // entered date.
                            ListEntryProcessor<PatientMovement> processor = GetEntitiesProcessor<PatientMovement>(
                                        () => { return this.GetMovementsForIens(movementsForInsert); },
                                        null,
                                        null
                                        );
                            movementsForInsert = null;

                            // For movement, discharge and specialty-transfer types, the current
                            // admission IEN is collected so that the admission can be checked for
                            // presence.
                            decimal tranDec = 0;
                            List<string> currentAdmissionIens = new List<string>();
                            foreach (var item in processor.Entries)
                            {
                                // A type that fails to parse leaves 0, which matches none of the
                                // ranges. For example, "2.1" parses to 2.1 and is collected, while
                                // "1" is not.
                                Decimal.TryParse(item.TransactionTypeId, out tranDec);
                                if (tranDec >= 2 && tranDec <= 2.1M || (tranDec >= 3 && tranDec <= 3.1M || tranDec >= 6 && tranDec <= 6.1M))
                                {
                                    currentAdmissionIens.Add(item.CurrentAdmissionIen);
                                }
                            }

                            StringBuilder ienString = new StringBuilder();
                            int countIns = 0;
                            List<string> missingAdmissions = new List<string>();
                            foreach (string ien in currentAdmissionIens)
                            {
                                // An admission already among the new entries needs no check; the
                                // rest go to GetMissingAdmissions in comma-terminated batches of
                                // fifty. The fifty-check runs on every iteration, but countIns
                                // only changes when an IEN is appended.
                                if (processor.Entries.Where(a => a.IEN == ien).FirstOrDefault() == null)
                                {
                                    ienString.Append(ien);
                                    ienString.Append(",");
                                    countIns++;
                                }

                                if (countIns == 50)
                                {
                                    missingAdmissions.AddRange(TORSATRAFactory.BedManagerQueryClientWindows.GetMissingAdmissions(ienString.ToString(), site));
                                    countIns = 0;
                                    ienString.Clear();
                                }
                            }
                            // Flushes the last partial batch so that no admission IEN is left
                            // unchecked.
                            if (countIns > 0)
                            {
                                missingAdmissions.AddRange(TORSATRAFactory.BedManagerQueryClientWindows.GetMissingAdmissions(ienString.ToString(), site));
                            }

                            currentAdmissionIens = null; ienString = null;
                            #region Add missing admissions

                            // missingAdmissions holds what GetMissingAdmissions returned. Blank
                            // values are skipped, and duplicates are removed before each admission
                            // is fetched from VistA.
                            if (missingAdmissions != null && missingAdmissions.Count > 0)
                            {
                                PatientMovement patientMovementTmp = null;
                                tranDec = 0;
                                foreach (string item in missingAdmissions.Distinct())
                                {
                                    if (!String.IsNullOrEmpty(item))
                                    {
                                        patientMovementTmp = Query.GetPatientMovementByIen(item);
                                        if (patientMovementTmp != null)
                                        {
                                            // Uses the same filter as GetMovementsForIens: an
                                            // admission-type record is added only when it has a
                                            // ward or a bed, and any other type is added as is.
                                            // Unparsable types give 0 and are therefore added.
                                            Decimal.TryParse(patientMovementTmp.TransactionTypeId, out tranDec);
                                            if (!(tranDec >= 1 && tranDec <= 1.1M) || !String.IsNullOrEmpty(patientMovementTmp.WardLocationId) || !String.IsNullOrEmpty(patientMovementTmp.RoomBedId))
                                            {
                                                // Each missing admission is added once, even when
                                                // several movements point to it, since the result
                                                // is de-duplicated before this loop.
                                                processor.Entries.Add(patientMovementTmp);
                                            }
                                        }
                                    }
                                }
                                patientMovementTmp = null;
                            }
                            missingAdmissions = null;

                            #endregion

                            // The count is recorded after the missing admissions are appended, so
                            // it includes them.
                            processor.RetrievedEntries = processor.Entries.Count;
                            if (processor.Entries != null && processor.Entries.Count > 0)
                            {
                                // Re-sorted by entered date so that appended admissions take their
                                // place among the new movements instead of trailing them.
                                processor.Entries = (processor.Entries as List<PatientMovement>).OrderBy(a => a.EnteredOnDateTime).ToList();
                            }


                            // One log entry per queued movement, marked with file "PM" and its
                            // IEN, feeds the log checker below.
                            processor.Entries.ForEach(i =>
                                                          {
                                                              logs.Add(new VistaIntegrationLog
                                                              {
                                                                  File = "PM",
                                                                  Ien = i.IEN
                                                              });
                                                          }
                                                      );

                            // The insert processor is the only entry ever added, so the list holds
                            // at most one processor.
                            entryProcessors.Add(processor);
                            // The log checker is built and attached only on this path; a run with
                            // nothing to insert returns no processors and leaves LogChecker unset.
                            LogChecker = new HashSetLogChecker(logs, VistaSite.Name);
                            entryProcessors.ForEach(s => s.InitLogCheck(this.LogChecker));
                            #endregion
                        }
                        movementIenToInsert = null; movementIenToRemove = null; movementIenToUpdate = null;
                    }
                    // This pass runs even when the database holds no other movements for the
                    // range, as long as some stored movements lack a bed.
                    if (movementsWithoutBed != null && movementsWithoutBed.Count > 0)
                    {
                        #region Update movements without bed

                        Ward wardWVS = null;
                        Bed bedWVS = null;
                        PatientMovementIen pmiTmp = null;
                        StringBuilder movementsIenStr = new StringBuilder();
                        // All wards and beds of the site are loaded once for in-memory matching by
                        // IEN.
                        List<Ward> listWards = EISFactory.InstanceWindows.GetWardsByVistaSiteId(site).ToList();
                        List<Bed> listBeds = EISFactory.InstanceWindows.GetBedsByVista(site);
                        int updCount = 0;
                        foreach (var itemMw in movementsWithoutBed)
                        {
                            try
                            {
                                // A stored movement that VistA did not return for the range falls
                                // into the catch and is skipped.
                                pmiTmp = vistAMovementsDictionary[itemMw.MovementIen];
                            }
                            catch
                            {
                                pmiTmp = null;
                            }

                            // Only VistA movements that carry both a ward and a bed can be given
                            // ward and bed identifiers; all others are skipped.
                            if (pmiTmp != null && !String.IsNullOrEmpty(pmiTmp.WardLocationId) && !String.IsNullOrEmpty(pmiTmp.RoomBedId))
                            {
                                // Both matches compare IENs exactly. A missing ward skips the
                                // movement, while a missing bed leads to the bed-insert path
                                // below.
                                wardWVS = listWards.Where(a => a.Ien.Equals(pmiTmp.WardLocationId)).FirstOrDefault();
                                bedWVS = listBeds.Where(a => a.Ien.Equals(pmiTmp.RoomBedId)).FirstOrDefault();
                                if (wardWVS != null)
                                {
                                    if (bedWVS != null)
                                    {
                                        // Each matched movement contributes three comma-terminated
                                        // values: movement IEN, ward id extension and bed id
                                        // extension.
                                        movementsIenStr.Append(pmiTmp.IEN);
                                        movementsIenStr.Append(",");
                                        movementsIenStr.Append(wardWVS.Id.extension);
                                        movementsIenStr.Append(",");
                                        movementsIenStr.Append(bedWVS.Id.extension);
                                        movementsIenStr.Append(",");

                                        updCount++;
                                    }
                                    else
                                    {
                                        // The full VistA record supplies the bed details; when the
                                        // record has no bed, the movement is skipped.
                                        PatientMovement pm = Query.GetPatientMovementByIen(pmiTmp.IEN);
                                        if (pm != null && pm.Bed != null)
                                        {
                                            bedWVS = new Bed();
                                            bedWVS.WardList = new List<Ward>();
                                            bedWVS.Ien = pm.Bed.IEN;
                                            bedWVS.Name = pm.Bed.Name;
                                            // A bed counts as held when its hold-patient IEN is
                                            // neither empty nor "0".
                                            bedWVS.IsBedHold = (!String.IsNullOrEmpty(pm.Bed.BedHoldPatientIen) && pm.Bed.BedHoldPatientIen != "0") ? true : false;

                                            bedWVS.VistaSite = new VistaSite { Id = site };
                                            // Only a bed that comes back with an Id is used;
                                            // otherwise the movement is skipped.
                                            EIS_EVSLockWrapper.InsertBed(bedWVS, VistaSite.Name);
                                            if (bedWVS.Id != null)
                                            {
                                                movementsIenStr.Append(pmiTmp.IEN);
                                                movementsIenStr.Append(",");
                                                movementsIenStr.Append(wardWVS.Id.extension);
                                                movementsIenStr.Append(",");
                                                movementsIenStr.Append(bedWVS.Id.extension);
                                                movementsIenStr.Append(",");

                                                updCount++;
                                            }
                                        }
                                    }
                                }
                            }

                            // Triples are sent twenty movements at a time. For example, 45 matched
                            // movements give calls with 20, 20 and 5, the last one from the flush
                            // after the loop.
                            if (updCount == 20)
                            {
                                TORSATRAFactory.BedManagerOperationsClientWindows.UpdateMovementsWithoutBed(movementsIenStr.ToString(), site);
                                movementsIenStr.Clear();
                                updCount = 0;
                            }
                        }

                        // Sends the last partial batch of triples.
                        if (updCount > 0)
                        {
                            TORSATRAFactory.BedManagerOperationsClientWindows.UpdateMovementsWithoutBed(movementsIenStr.ToString(), site);
                        }
                        listWards = null;
                        listBeds = null;

                        #endregion
                        wardWVS = null; bedWVS = null; pmiTmp = null; movementsIenStr = null; movementsWithoutBed = null;
                    }
                    vistAMovementsDictionary = null;
                }
            }

            // The list is empty when both database queries returned nothing, when VistA returned
            // nothing, or when no movement needs insertion.
            return entryProcessors;
        }

        /// <summary>
        /// Fetches full VistA records for the given IENs, skipping admission and movement types (1
        /// to 1.1 and 2 to 2.1) that have neither a ward nor a bed. For example, type "2" with no
        /// ward and no bed is skipped, while type "3" is always fetched. Records that VistA does
        /// not return are dropped, and the caller sorts the result.
        /// </summary>
        private List<PatientMovement> GetMovementsForIens(Dictionary<string, PatientMovementIen> movements)
        {
            List<PatientMovement> pmList = new List<PatientMovement>();
            PatientMovement pm = null;
            decimal tranDec = 0;
            foreach (var item in movements.Keys)
            {
                // An unparsable type leaves 0, which lies outside both ranges, so such movements
                // are always fetched.
                Decimal.TryParse(movements[item].TransactionTypeId, out tranDec);
                if (!(tranDec >= 1 && tranDec <= 1.1M) && !(tranDec >= 2 && tranDec <= 2.1M) ||
                    !String.IsNullOrEmpty(movements[item].WardLocationId) || !String.IsNullOrEmpty(movements[item].RoomBedId))
                {
                    pm = Query.GetPatientMovementByIen(item);
                    if (pm != null)
                    {
                        pmList.Add(pm);
                    }
                }
            }
            return pmList;
        }
    }
}
