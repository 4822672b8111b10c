// The records of the bed manager stand-ins' store (BedManagerStore) that only the VistA integration
// writes: specialty transfers (with their movement's IEN), bed switches, orders, appointments and
// scheduled admissions; its admissions, movements and discharges are the store's acts
// (BedManagerRecords.cs). Dates are UTC.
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
        public Admission AdmissionOf(II vistaSiteId, string admissionIen)
        {
            return Admissions.FirstOrDefault(a => Equals(a.VistaSiteId, vistaSiteId) && a.Ien == admissionIen);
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

        /// <summary>The record of that id, or else of the same act (site and IEN); or a new record of that id, added.</summary>
        public static T Stored<T>(List<T> records, II id, Func<T, II> getId, Action<T, II> setId, Func<T, bool> sameAct) where T : new()
        {
            var record = records.FirstOrDefault(r => Equals(getId(r), id)) ?? records.FirstOrDefault(sameAct);
            if (record == null)
            {
                record = new T();
                setId(record, id);
                records.Add(record);
            }
            return record;
        }
    }
}
