using TORSATRA.Facade.Data;
using DC = TORSATRA.DataContracts;

namespace TORSATRA.Facade.Translators
{
    /// <summary>Translations between the bed manager services' data contracts and the facade's views, as extension methods.</summary>
    public static class TranslatorExtensions
    {
        /// <summary>A transfer; its facilities and patient hold only their ids until the caller looks them up.</summary>
        public static Transfer ToFacadeContract(this DC.Transfer dc)
        {
            return new Transfer
            {
                Id = dc.Id,
                PatientId = dc.PatientId,
                FacilityFrom = dc.FacilityId != null ? new Facility { Id = dc.FacilityId } : null,
                FacilityTo = dc.AdmissionFacilityId != null ? new Facility { Id = dc.AdmissionFacilityId } : null,
                CreationDate = dc.CreationDate
            };
        }

        public static WaitingListItem ToFacadeContract(this DC.WaitingListItem dc, Facility facility, Patient patient, Bed bed)
        {
            return new WaitingListItem
            {
                Id = dc.Id,
                Facility = facility,
                Patient = patient,
                RequestedBed = bed,
                RequestedDate = dc.RequestedDate,
                RemovedDate = dc.RemovedDate
            };
        }

        public static EmsStaff ToFacadeContract(this DC.EmsStaff dc)
        {
            return new EmsStaff
            {
                Id = dc.Id,
                Name = dc.Name,
                Facility = dc.FacilityId != null ? new Facility { Id = dc.FacilityId } : null
            };
        }

        /// <summary>The patient's act, or null when the patient has none of that type.</summary>
        public static Act ToFacadeContract(this DC.Act dc)
        {
            return dc == null ? null : new Act { Id = dc.Id, Ien = dc.Ien, EventDate = dc.EventDate };
        }

        /// <summary>An evacuation patient; the patient holds only its id until the caller finds it.</summary>
        public static EvacuationPatient ToFacadeContract(this DC.EvacuationPatient dc)
        {
            return new EvacuationPatient
            {
                PatientId = dc.PatientId,
                Patient = new Patient { Id = dc.PatientId },
                Bed = dc.BedId != null ? new Bed { Id = dc.BedId } : null,
                Ward = dc.WardId != null ? new Ward { Id = dc.WardId } : null
            };
        }

        /// <summary>A waiting list item; the VistA site is the one of the item's facility.</summary>
        public static DC.WaitingListItem ToDataContract(this WaitingListItem item)
        {
            return new DC.WaitingListItem
            {
                Id = item.Id,
                FacilityId = item.Facility != null ? item.Facility.Id : null,
                PatientId = item.Patient != null ? item.Patient.Id : null,
                RequestedBedId = item.RequestedBed != null ? item.RequestedBed.Id : null,
                VistaSiteId = item.Facility != null && item.Facility.VistaSite != null ? item.Facility.VistaSite.Id : null,
                RequestedDate = item.RequestedDate,
                RemovedDate = item.RemovedDate
            };
        }

        public static DC.EmsStaff ToDataContract(this EmsStaff emsStaff)
        {
            return new DC.EmsStaff
            {
                Id = emsStaff.Id,
                Name = emsStaff.Name,
                FacilityId = emsStaff.Facility != null ? emsStaff.Facility.Id : null
            };
        }
    }
}
