/*
 * Maps seven FileMan files to named entities, each by its file number alone: through
 * NamedEntityMap every map reads only the IEN and the .01 name, so a list of any of them asks the
 * DDR lister for field .01 and nothing else.
 */
using TORSATRA.VistaIntegration.Data;

namespace Mdws2ORM.Maps.EVS
{
    public class SpecialtyMap : NamedEntityMap<Specialty>
    {
        public SpecialtyMap() : base("42.4") { }
    }

    public class FacilityTreatingSpecialtyMap : NamedEntityMap<FacilityTreatingSpecialty>
    {
        public FacilityTreatingSpecialtyMap() : base("45.7") { }
    }

    public class FacilityMovementTypeMap : NamedEntityMap<FacilityMovementType>
    {
        public FacilityMovementTypeMap() : base("405.1") { }
    }

    public class MasMovementTransactionTypeMap : NamedEntityMap<MasMovementTransactionType>
    {
        public MasMovementTransactionTypeMap() : base("405.3") { }
    }

    public class MedicalCenterDivisionMap : NamedEntityMap<MedicalCenterDivision>
    {
        public MedicalCenterDivisionMap() : base("40.8") { }
    }

    public class OrderableItemMap : NamedEntityMap<OrderableItem>
    {
        /// <summary>
        /// A Field call added after base would be appended after .01, because fields are asked for,
        /// and matched to reply pieces, in the order they are mapped.
        /// </summary>
        public OrderableItemMap() : base("101.43") { }
    }

    public class OrderStatusMap : NamedEntityMap<OrderStatus>
    {
        public OrderStatusMap() : base("100.01") { }
    }
}
