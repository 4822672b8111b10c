/*
 * Forwards each IEISService operation unchanged to the WCF channel that ClientBase builds for the
 * contract. Each call here is one service call, with no caching, retry or translation. EISWrapper
 * holds an instance and reaches the service only through it.
 */
using System.Collections.Generic;
using System.ServiceModel;
using MinoTia.HL7.ITS;
using TORSATRA.Facade.Data;

namespace TORSATRA.ServicesWrapper.EIS
{
    /// <summary>Client of the enterprise entity service (endpoint "EIS").</summary>
    public partial class EISServiceClient : ClientBase<IEISService>, IEISService
    {
        public EISServiceClient()
        {
        }

        /// <summary>
        /// Takes the binding and address from the endpoint of this name in the application's
        /// configuration.
        /// </summary>
        public EISServiceClient(string endpointConfigurationName)
            : base(endpointConfigurationName)
        {
        }

        public List<string> GetDomains()
        {
            // Channel is the proxy for IEISService. A failed call surfaces here as the channel's
            // exception and can leave the client Faulted, which is the state EISWrapper checks
            // before reusing it.
            return Channel.GetDomains();
        }

        public List<Place> GetPlaces(Place prototype, II vistaSiteId)
        {
            return Channel.GetPlaces(prototype, vistaSiteId);
        }

        public Place GetEntityById(Place prototype)
        {
            return Channel.GetEntityById(prototype);
        }

        public List<Bed> GetBedsByVistaTrait(II vistaSiteId)
        {
            return Channel.GetBedsByVistaTrait(vistaSiteId);
        }

        public void UpdateBed(Bed bed)
        {
            Channel.UpdateBed(bed);
        }

        public List<Patient> GetPatientsByIds(List<II> patientIds, string vistaSiteName)
        {
            return Channel.GetPatientsByIds(patientIds, vistaSiteName);
        }

        public Patient GetPatientBySsn(II ssn, string vistaSiteName)
        {
            return Channel.GetPatientBySsn(ssn, vistaSiteName);
        }

        public List<Person> GetMedicalPersonsByIds(List<II> personIds)
        {
            return Channel.GetMedicalPersonsByIds(personIds);
        }

        public void InsertPlace(Place place)
        {
            Channel.InsertPlace(place);
        }

        public void InsertPatient(Patient patient)
        {
            Channel.InsertPatient(patient);
        }

        public void UpdatePatient(Patient patient)
        {
            Channel.UpdatePatient(patient);
        }

        public Patient GetPatientByIen(string ien, string vistaSiteName)
        {
            return Channel.GetPatientByIen(ien, vistaSiteName);
        }
    }
}
