/*
 * Carries orders taken from a site, with each subclass adding whether the order is still active.
 * The KnownType attributes let a data contract serializer send an AdmissionOrder, MovementOrder or
 * DischargeOrder where an Order is declared.
 */
using System;
using System.Runtime.Serialization;
using MinoTia.HL7.ITS;

namespace TORSATRA.DataContracts
{
    /// <summary>An order that TORSATRA took from VistA and may cancel.</summary>
    [KnownType(typeof(AdmissionOrder)), KnownType(typeof(MovementOrder)), KnownType(typeof(DischargeOrder))]
    public class Order
    {
        public II Id { get; set; }

        public string Ien { get; set; }

        public II VistaSiteId { get; set; }

        public DateTime OrderedDate { get; set; }
    }

    public class AdmissionOrder : Order
    {
        public bool IsActive { get; set; }
    }

    public class MovementOrder : Order
    {
        public bool IsActive { get; set; }
    }

    public class DischargeOrder : Order
    {
        public bool IsActive { get; set; }
    }
}
