namespace TORSATRA.VistaIntegration.Data
{
    /// <summary>
    /// An entry of a VistA file known by its IEN and its name (field .01).
    /// </summary>
    public abstract class NamedEntity
    {
        public string IEN { get; set; }
        public string Name { get; set; }
    }

    public class NewPerson : NamedEntity { }

    public class HospitalLocation : NamedEntity { }

    public class WardLocation : NamedEntity { }

    public class Specialty : NamedEntity { }

    public class FacilityTreatingSpecialty : NamedEntity { }

    public class FacilityMovementType : NamedEntity { }

    public class MasMovementTransactionType : NamedEntity { }

    public class MedicalCenterDivision : NamedEntity { }

    public class OrderableItem : NamedEntity { }

    public class OrderStatus : NamedEntity { }
}
