using System.Collections.Generic;
using System.ServiceModel;
using MinoTia.HL7.ITS;
using TORSATRA.Facade.Data;

namespace TORSATRA.ServicesWrapper.EIS
{
    /// <summary>
    /// Contract of the enterprise entity service (EIS): the places of the site hierarchy, beds,
    /// patients and medical persons. Ids are II values (root: the domain, extension: a guid).
    /// </summary>
    [ServiceContract(Namespace = "urn:torsatra:eis")]
    public interface IEISService
    {
        [OperationContract]
        List<string> GetDomains();

        /// <summary>Every place of the prototype's kind; of one VistA site when its id is given.</summary>
        [OperationContract]
        List<Place> GetPlaces(Place prototype, II vistaSiteId);

        /// <summary>The place of the prototype's kind with the prototype's id, or null.</summary>
        [OperationContract]
        Place GetEntityById(Place prototype);

        [OperationContract]
        List<Bed> GetBedsByVistaTrait(II vistaSiteId);

        [OperationContract]
        void UpdateBed(Bed bed);

        /// <summary>Patients by id; with a site name, each patient's IEN list holds that site's IENs only.</summary>
        [OperationContract]
        List<Patient> GetPatientsByIds(List<II> patientIds, string vistaSiteName);

        [OperationContract]
        Patient GetPatientBySsn(II ssn, string vistaSiteName);

        [OperationContract]
        List<Person> GetMedicalPersonsByIds(List<II> personIds);

        /// <summary>Adds a place that has its id already.</summary>
        [OperationContract]
        void InsertPlace(Place place);

        [OperationContract]
        void InsertPatient(Patient patient);

        [OperationContract]
        void UpdatePatient(Patient patient);

        /// <summary>The patient with this IEN at the named site, or null.</summary>
        [OperationContract]
        Patient GetPatientByIen(string ien, string vistaSiteName);
    }
}
