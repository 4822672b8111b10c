// The records of the bed manager stand-ins' store (BedManagerStore) that the VistA integration
// writes: a site's acts from its patient movements (admission, movement, discharge and specialty
// transfer events, each with its movement's IEN), bed switches, orders, appointments, scheduled
// admissions and waiting list items. Dates are UTC.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using MinoTia.HL7.ITS;
using TORSATRA.DataContracts;

namespace ServicesHost
{
    public partial class BedManagerStore
    {
        [XmlElement("AdmissionEvent")]
        public List<AdmissionEvent> AdmissionEvents = new List<AdmissionEvent>();

        [XmlElement("MovementEvent")]
        public List<MovementEvent> MovementEvents = new List<MovementEvent>();

        [XmlElement("DischargeEvent")]
        public List<DischargeEvent> DischargeEvents = new List<DischargeEvent>();

        [XmlElement("SpecialtyTransfer")]
        public List<SpecialtyTransfer> SpecialtyTransfers = new List<SpecialtyTransfer>();

        [XmlElement("BedSwitch")]
        public List<BedSwitch> BedSwitches = new List<BedSwitch>();

        [XmlElement("AdmissionOrder", typeof(AdmissionOrder)), XmlElement("MovementOrder", typeof(MovementOrder)), XmlElement("DischargeOrder", typeof(DischargeOrder))]
        public List<Order> Orders = new List<Order>();

        [XmlElement("AppointmentEvent")]
        public List<AppointmentEvent> AppointmentEvents = new List<AppointmentEvent>();

        [XmlElement("ScheduledAdmissionEvent")]
        public List<ScheduledAdmissionEvent> ScheduledAdmissionEvents = new List<ScheduledAdmissionEvent>();

        /// <summary>Per site name, the patient IEN from which a site's patients were loaded from a file, not from VistA.</summary>
        [XmlElement("VistaPatientIen")]
        public List<SiteIen> VistaPatientIens = new List<SiteIen>();

        public class SiteIen
        {
            [XmlAttribute]
            public string Site { get; set; }

            [XmlAttribute]
            public string Ien { get; set; }
        }

        /// <summary>The site's admission of that IEN, or null.</summary>
        public AdmissionEvent AdmissionOf(II vistaSiteId, string admissionIen)
        {
            return AdmissionEvents.FirstOrDefault(a => Equals(a.VistaSiteId, vistaSiteId) && a.Ien == admissionIen);
        }

        /// <summary>The site's admissions not discharged, with their latest movement (null when none).</summary>
        public IEnumerable<KeyValuePair<AdmissionEvent, MovementEvent>> CurrentAdmissions(II vistaSiteId)
        {
            return AdmissionEvents.Where(a => Equals(a.VistaSiteId, vistaSiteId) && !DischargeEvents.Any(d => Equals(d.AdmissionId, a.Id)))
                .Select(a => new KeyValuePair<AdmissionEvent, MovementEvent>(a, MovementEvents.Where(m => Equals(m.AdmissionId, a.Id)).OrderBy(m => m.MovementDate).LastOrDefault()));
        }

        /// <summary>
        /// Replaces the record of the same id, or else the record of the same act (site and IEN),
        /// which keeps its id; or adds the record.
        /// </summary>
        public static void Save<T>(List<T> records, T record, Func<T, II> getId, Action<T, II> setId, Func<T, bool> sameAct)
        {
            int index = records.FindIndex(r => Equals(getId(r), getId(record)));
            if (index < 0)
            {
                index = records.FindIndex(r => sameAct(r));
                if (index >= 0)
                    setId(record, getId(records[index]));
            }
            if (index < 0)
                records.Add(record);
            else
                records[index] = record;
        }
    }
}
