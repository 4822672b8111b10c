/*
 * Converts the bed manager query service's records into the facade's views for the waiting list,
 * transfers, the bed board, bed cleaning, staff history and job logs. Referenced entities become
 * id-only objects unless a supplied facility list holds a match. Icon-based flags are true when
 * the given icon's id is among the record's flagged icon ids. The bed board conversion also blanks
 * the fields of inactive modules and shifts the discharge date from UTC to the facility's time
 * zone.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MinoTia.HL7.ITS;
using TORSATRA.Facade.Data;
using DC = TORSATRA.DataContracts;
using FacadeJobLogInfo = TORSATRA.VistaIntegration.FacadeContracts.Admin.JobLogInfo;

namespace TORSATRA.Facade.Translators
{
    /// <summary>Translates the bed manager query service's data contracts to the facade's views.</summary>
    public static class BMQueryTranslator
    {
        /// <summary>A waiting admission; IsIsolation when the isolation icon is flagged on the patient.</summary>
        public static AdmissionInfo ToFacadeContract(DC.AdmissionInfo dc, IconInfo isolationIcon)
        {
            // RootPatientId and ExtensionPatientId split the patient id into its root and
            // extension, and both are null when the id is null.
            return new AdmissionInfo
            {
                Id = dc.Id,
                RoomBedAssignedId = dc.RoomBedAssignedId,
                RootPatientId = dc.PatientId != null ? dc.PatientId.root : null,
                ExtensionPatientId = dc.PatientId != null ? dc.PatientId.extension : null,
                CreationDate = dc.CreationDate,
                IsIsolation = HasIcon(dc.IconFlagIdsOfPatient, isolationIcon)
            };
        }

        /// <summary>A transfer from a community hospital; the facility is taken from the given ones when there.</summary>
        public static TransferInfo ToFacadeContract(DC.TransferInfo dc, List<Facility> facilities)
        {
            // FindFacility returns the matching facility from the list, or an id-only Facility
            // when none matches. FacilityFrom is therefore null only when the record has no
            // facility id.
            return new TransferInfo
            {
                Id = dc.Id,
                PatientId = dc.PatientId,
                FacilityFrom = FindFacility(dc.FacilityId, facilities),
                CreationDate = dc.CreationDate
            };
        }

        public static TransferInfo ToFacadeContract(DC.PatientWaitingStandardView dc)
        {
            // No facility list is given here, so FacilityFrom is always an id-only Facility, or
            // null when the record has no facility id.
            return new TransferInfo
            {
                Id = dc.Id,
                PatientId = dc.PatientId,
                FacilityFrom = dc.FacilityId != null ? new Facility { Id = dc.FacilityId } : null,
                CreationDate = dc.CreationDate
            };
        }

        public static DateView ToFacadeContract(DC.PatientWaitingDateView dc, List<Facility> facilities)
        {
            // Both ends go through FindFacility, so a facility missing from the list still yields
            // an id-only Facility rather than null.
            return new DateView
            {
                PatientId = dc.PatientId,
                FacilityFrom = FindFacility(dc.FacilityId, facilities),
                FacilityTo = FindFacility(dc.AdmissionFacilityId, facilities),
                DispositionDate = dc.DispositionDate
            };
        }

        public static WaitingListReport ToFacadeContract(DC.WaitingListReport dc)
        {
            return new WaitingListReport
            {
                PatientId = dc.PatientId,
                RoomBedAssignedId = dc.RoomBedAssignedId,
                CreationDate = dc.CreationDate
            };
        }

        /// <summary>
        /// A bed of the bed board. The discharge date is given in the facility's time zone. The
        /// fields of an inactive module are left blank: the bed cleaning status when bed cleaning
        /// (EMS) is not used, and the discharge status of an unused discharge or transfer module.
        /// </summary>
        public static BedInfo ToFacadeContract(DC.BedInfo dc, TimeZoneInfo facilityTimeZone, bool emsInactive, bool discOrdInactive, bool anticDiscInactive, bool discAppInactive, bool trsfOrdInactive)
        {
            // Coded members keep only their code value, and Reason uses its display name with a
            // fallback to the code. When emsInactive is true the cleaning status code is null even
            // if the record has one. Icon ids are passed on as lists without being resolved.
            var bedInfo = new BedInfo
            {
                BedId = dc.BedId,
                WardId = dc.WardId,
                AdmissionId = dc.AdmissionId,
                PatientId = dc.PatientId,
                WaitingListPatientId = dc.WaitingListPatientId,
                WaitingListInfo = dc.WaitingListInfo,
                StaffName = dc.StaffName,
                BedAvailabilityStatusCode = dc.BedAvailabilityStatus != null ? dc.BedAvailabilityStatus.code : null,
                Reason = dc.Reason != null ? GetDisplayName(dc.Reason) : null,
                BedCleaningStatusCode = !emsInactive && dc.BedCleaningStatus != null ? dc.BedCleaningStatus.code : null,
                LevelOfCareCode = dc.LevelOfCare != null ? dc.LevelOfCare.code : null,
                IconFlagIdsOfBedList = dc.IconFlagIdsOfBed,
                IconFlagFacilityIdsOfBedList = dc.IconFlagFacilityIdsOfBed,
                IconFlagIdsOfPatientList = dc.IconFlagIdsOfPatient,
                IconFlagFacilityIdsOfPatientList = dc.IconFlagFacilityIdsOfPatient
            };

            // A missing discharge status leaves both the discharge status and the discharge date
            // unset.
            string dischargeStatus = dc.DischargeStatus != null ? dc.DischargeStatus.code : null;
            // Each of the four listed codes is hidden only when its own module flag is set, and
            // any other code is never hidden. For example, "ANTIC_DISCH" with anticDiscInactive
            // true and discOrdInactive false gives true, so neither discharge member is filled.
            bool dischargeInactive = (dischargeStatus == "DISCH_ORD" && discOrdInactive) || (dischargeStatus == "ANTIC_DISCH" && anticDiscInactive)
                || (dischargeStatus == "DISCH_APP" && discAppInactive) || (dischargeStatus == "TRSF_ORD" && trsfOrdInactive);
            if (dischargeStatus != null && !dischargeInactive)
            {
                bedInfo.DischargeStatusCode = dischargeStatus;
                // The stored value is treated as UTC whatever its Kind, then shifted to the
                // facility's zone, or to the server's local zone when none is given. In a zone
                // that is at UTC-5 on that date, 14:00 becomes 09:00. A date is set only together
                // with a shown status.
                if (dc.DischargeDate.HasValue)
                    bedInfo.DischargeDate = TimeZoneInfo.ConvertTimeFromUtc(DateTime.SpecifyKind(dc.DischargeDate.Value, DateTimeKind.Utc), facilityTimeZone ?? TimeZoneInfo.Local);
            }

            return bedInfo;
        }

        /// <summary>
        /// Keeps the flagged icon ids of the bed and of the patient as raw lists, without resolving
        /// them to icons.
        /// </summary>
        public static IconAssociation ToFacadeContract(DC.IconAssociation dc)
        {
            return new IconAssociation
            {
                Bed = new Bed { Id = dc.BedId },
                ListIconFlagIdsOfBed = dc.IconFlagIdsOfBed,
                ListIconFlagFacilityIdsOfBed = dc.IconFlagFacilityIdsOfBed,
                ListIconFlagIdsOfPatient = dc.IconFlagIdsOfPatient,
                ListIconFlagFacilityIdsOfPatient = dc.IconFlagFacilityIdsOfPatient,
                WaitingListPatientId = dc.WaitingListPatientId,
                WaitingListInfo = dc.WaitingListInfo
            };
        }

        /// <summary>A bed cleaning request; the isolation and EMS notified flags come from the bed's icons.</summary>
        public static BedCleanInfo ToFacadeContract(DC.BedCleanInfo dc, IconInfo isolationIcon, IconInfo emsNotifiedIcon)
        {
            // Both flags read the bed's icon ids, not the patient's. A null icon or a null id list
            // gives false.
            return new BedCleanInfo
            {
                Id = dc.Id,
                Bed = new Bed { Id = dc.BedId },
                Ward = dc.WardId != null ? new Ward { Id = dc.WardId } : null,
                RequestedDate = dc.RequestedDate,
                AcceptedDate = dc.AcceptedDate,
                CompletedDate = dc.CompletedDate,
                AcceptedBy = dc.AcceptedBy,
                CompletedBy = dc.CompletedBy,
                IsIsolation = HasIcon(dc.IconFlagIdsOfBed, isolationIcon),
                IsEMSNotified = HasIcon(dc.IconFlagIdsOfBed, emsNotifiedIcon)
            };
        }

        public static BedStaffHistory ToFacadeContract(DC.BedStaffHistory dc)
        {
            return new BedStaffHistory
            {
                Bed = new Bed { Id = dc.BedId },
                Staff = dc.Staff,
                CreationDate = dc.CreationDate
            };
        }

        /// <summary>
        /// A field-for-field copy into the integration contract's JobLogInfo. The alias
        /// FacadeJobLogInfo keeps that type apart from DC.JobLogInfo.
        /// </summary>
        public static FacadeJobLogInfo ToFacadeContract(DC.JobLogInfo dc)
        {
            return new FacadeJobLogInfo
            {
                Id = dc.Id,
                VistaId = dc.VistaId,
                VistaName = dc.VistaName,
                RetrievedDataType = dc.RetrievedDataType,
                RetrievalMethod = dc.RetrievalMethod,
                LaunchType = dc.LaunchType,
                Status = dc.Status,
                StartDate = dc.StartDate,
                EndDate = dc.EndDate,
                QueryStartDate = dc.QueryStartDate,
                QueryEndDate = dc.QueryEndDate,
                RetrievedEntriesNumber = dc.RetrievedEntriesNumber,
                ErrorMessage = dc.ErrorMessage,
                Details = dc.Details
            };
        }

        /// <summary>The text of a code: its display name, or the code itself when it has none.</summary>
        public static string GetDisplayName(CD cd)
        {
            // A null cd throws NullReferenceException, which is why the caller in this class
            // checks for null first. An empty display name also falls back: displayName "" with
            // code "X" gives "X".
            return !string.IsNullOrEmpty(cd.displayName) ? cd.displayName : cd.code;
        }

        private static bool HasIcon(List<int> iconIds, IconInfo icon)
        {
            // False when the icon is null or the record has no flagged ids, so a missing icon
            // never marks a row.
            return icon != null && iconIds != null && iconIds.Contains(icon.IconId);
        }

        private static Facility FindFacility(II facilityId, List<Facility> facilities)
        {
            // A null id gives null, not an id-only Facility.
            if (facilityId == null)
                return null;
            // Matches with the static Equals on the ids, so a facility whose Id is null does not
            // throw. A null list counts as empty. When nothing matches, the result is a new
            // Facility holding only the id.
            return (facilities ?? new List<Facility>()).FirstOrDefault(f => Equals(f.Id, facilityId)) ?? new Facility { Id = facilityId };
        }
    }
}
