using TORSATRA.VistaIntegration.Data;

namespace Mdws2ORM.Maps.EIS
{
    public class NewPersonMap : NamedEntityMap<NewPerson>
    {
        public NewPersonMap() : base("200") { }
    }

    public class HospitalLocationMap : NamedEntityMap<HospitalLocation>
    {
        public HospitalLocationMap() : base("44") { }
    }

    public class WardLocationMap : NamedEntityMap<WardLocation>
    {
        public WardLocationMap() : base("42") { }
    }

    public class PatientMap : NamedEntityMap<Patient>
    {
        public PatientMap()
            : base("2")
        {
            Field(".09", (e, v) => e.SocialSecurityNumber = v);
            DateField(".097", (e, v) => e.DateEnteredIntoFile = v);
            Reference<NewPerson>(".1041", (e, v) => e.AttendingPhysician = v);
            Field(".105", (e, v) => e.AdmissionIen = v);
        }
    }

    /// <summary>
    /// Room-beds: name, description and the wards which can assign them (the multiple 100, which
    /// the DDR lister command reads through its identifier).
    /// </summary>
    public class RoomBedMap : NamedEntityMap<RoomBed>
    {
        public RoomBedMap()
            : base("405.4")
        {
            Field(".02", (e, v) => e.Description = v);
            ListField("100", (e, v) => e.WardsWhichCanAssign = v);
        }
    }

    /// <summary>Room-beds of the sites whose room-bed file holds the bed hold patient (field 200) in place of the description.</summary>
    public class RoomBedWithBedHoldMap : NamedEntityMap<RoomBed>
    {
        public RoomBedWithBedHoldMap()
            : base("405.4")
        {
            Field("200", (e, v) => e.BedHoldPatientIen = v);
            ListField("100", (e, v) => e.WardsWhichCanAssign = v);
        }
    }
}
