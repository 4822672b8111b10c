// Stand-in for the enterprise entity service (EIS): keeps the places of the site hierarchy, beds,
// patients and medical persons of data/EIS.xml in memory, answers the EIS contract from them and
// stores the places and patients it is given.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.Xml.Serialization;
using MinoTia.HL7.ITS;
using TORSATRA.Facade.Data;
using TORSATRA.ServicesWrapper.EIS;

namespace ServicesHost
{
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
    public class EISService : IEISService
    {
        private readonly EISData data;

        public EISService(string dataFolder)
        {
            using (var file = File.OpenRead(Path.Combine(dataFolder, "EIS.xml")))
                data = (EISData)new XmlSerializer(typeof(EISData)).Deserialize(file);
        }

        public List<string> GetDomains()
        {
            return data.Domains;
        }

        public List<Place> GetPlaces(Place prototype, II vistaSiteId)
        {
            return data.Places.Where(p => p.GetType() == prototype.GetType() && (vistaSiteId == null || Equals(SiteOf(p), vistaSiteId))).ToList();
        }

        public Place GetEntityById(Place prototype)
        {
            return data.Places.FirstOrDefault(p => p.GetType() == prototype.GetType() && Equals(p.Id, prototype.Id));
        }

        public List<Bed> GetBedsByVistaTrait(II vistaSiteId)
        {
            return GetPlaces(new Bed(), vistaSiteId).Cast<Bed>().ToList();
        }

        public void UpdateBed(Bed bed)
        {
            data.Places.RemoveAll(p => p is Bed && Equals(p.Id, bed.Id));
            data.Places.Add(bed);
        }

        public List<Patient> GetPatientsByIds(List<II> patientIds, string vistaSiteName)
        {
            return data.Patients.Where(p => patientIds.Contains(p.Id)).Select(p => OfSite(p, vistaSiteName)).ToList();
        }

        public Patient GetPatientBySsn(II ssn, string vistaSiteName)
        {
            return data.Patients.Where(p => Equals(p.SSN, ssn)).Select(p => OfSite(p, vistaSiteName)).FirstOrDefault();
        }

        public List<Person> GetMedicalPersonsByIds(List<II> personIds)
        {
            return data.MedicalPersons.Where(p => personIds.Contains(p.Id)).ToList();
        }

        public void InsertPlace(Place place)
        {
            if (data.Places.Contains(place))
                throw new FaultException("The place " + place.Id.extension + " exists already.");
            data.Places.Add(place);
        }

        public void InsertPatient(Patient patient)
        {
            if (data.Patients.Any(p => Equals(p.Id, patient.Id)))
                throw new FaultException("The patient " + patient.Id.extension + " exists already.");
            data.Patients.Add(patient);
        }

        public void UpdatePatient(Patient patient)
        {
            int index = data.Patients.FindIndex(p => Equals(p.Id, patient.Id));
            if (index < 0)
                throw new FaultException("There is no patient " + patient.Id.extension + ".");
            data.Patients[index] = patient;
        }

        public Patient GetPatientByIen(string ien, string vistaSiteName)
        {
            return data.Patients.Where(p => p.IENList != null && p.IENList.Any(i => string.Equals(i.root, vistaSiteName, System.StringComparison.InvariantCultureIgnoreCase) && i.extension == ien))
                .Select(p => OfSite(p, vistaSiteName)).FirstOrDefault();
        }

        private static II SiteOf(Place place)
        {
            VistaSite site = place is Bed ? ((Bed)place).VistaSite : place is Ward ? ((Ward)place).VistaSite
                : place is HospitalLocation ? ((HospitalLocation)place).VistaSite : place is Facility ? ((Facility)place).VistaSite : null;
            return site == null ? null : site.Id;
        }

        /// <summary>The patient, with only the IENs of the named site when a site is named.</summary>
        private static Patient OfSite(Patient p, string vistaSiteName)
        {
            if (vistaSiteName == null)
                return p;
            return new Patient
            {
                Id = p.Id, FirstName = p.FirstName, LastName = p.LastName, Gender = p.Gender, SSN = p.SSN,
                ServiceConnectedPercentage = p.ServiceConnectedPercentage, TreatingSpecialty = p.TreatingSpecialty,
                AttendingPhysicianId = p.AttendingPhysicianId,
                IENList = (p.IENList ?? new List<II>()).Where(i => string.Equals(i.root, vistaSiteName, System.StringComparison.InvariantCultureIgnoreCase)).ToList()
            };
        }

        [XmlRoot("EIS")]
        public class EISData
        {
            [XmlArrayItem("Domain")]
            public List<string> Domains { get; set; }

            [XmlArrayItem(typeof(Region)), XmlArrayItem(typeof(Visn)), XmlArrayItem(typeof(VistaSite)), XmlArrayItem(typeof(Facility))]
            [XmlArrayItem(typeof(Division)), XmlArrayItem(typeof(Ward)), XmlArrayItem(typeof(Bed)), XmlArrayItem(typeof(HospitalLocation))]
            public List<Place> Places { get; set; }

            public List<Patient> Patients { get; set; }

            [XmlArrayItem("Person")]
            public List<Person> MedicalPersons { get; set; }
        }
    }
}
