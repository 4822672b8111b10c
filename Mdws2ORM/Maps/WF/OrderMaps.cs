using TORSATRA.VistaIntegration.Data;
using TORSATRA.VistaIntegration.Mdws;

namespace Mdws2ORM.Maps.WF
{
    /// <summary>Orders (file 100), the parents of their actions.</summary>
    public class OrderMap : BaseEntityMap<Order>
    {
        public OrderMap()
            : base("100", () => new Order())
        {
            Ien((e, v) => e.IEN = v);
        }
    }

    /// <summary>Order actions (sub-file 100.008): .01 date/time ordered, .1 order text.</summary>
    public class OrderActionMap : BaseEntityMap<OrderAction>
    {
        public OrderActionMap()
            : base("100.008", () => new OrderAction())
        {
            ParentIen((e, v) => e.OrderId = v);
            DateField(".01", (e, v) => e.DateTimeOrdered = v.GetValueOrDefault());
            Field(".1", (e, v) => e.OrderText = v);
        }
    }

    /// <summary>
    /// Appointment times of a clinic (sub-file 44.001 of file 44): .01 date/time and the patients
    /// (the multiple 2, which the DDR lister command reads through its identifier).
    /// </summary>
    public class PatientAppointmentMap : BaseEntityMap<PatientAppointment>
    {
        public PatientAppointmentMap()
            : base("44.001", () => new PatientAppointment())
        {
            ParentIen((e, v) => e.HospitalLocationId = v);
            DateField(".01", (e, v) => e.DateTime = v.GetValueOrDefault());
            ListField("2", (e, v) => e.PatientIens = v);
        }
    }
}
