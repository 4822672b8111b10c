using TORSATRA.DataContracts;
using TORSATRA.ServicesWrapper.BMService;
using OrderAction = TORSATRA.VistaIntegration.Data.OrderAction;

namespace TORSATRA.VistaWorker2.Writer.Implementation.Concrete.WF
{
    /// <summary>
    /// Writes an active VistA order as the bed manager's order of its kind, told by its text: a
    /// discharge order (also an anticipated or planned discharge), a transfer (movement) order, or
    /// else an admission order.
    /// </summary>
    public class OrderActionWriter : BaseEntityWriter<OrderAction>
    {
        public OrderActionWriter(WriterManager manager) : base(manager)
        {
        }

        protected override bool Write(OrderAction entity)
        {
            var bms = TORSATRAFactory.BedManagerOperationsClientWindows;
            string text = (entity.OrderText ?? string.Empty).ToUpperInvariant();
            if (text.Contains("DISCHARGE"))
                bms.UpdateDischargeOrder(Fill(new DischargeOrder { IsActive = true }, entity));
            else if (text.Contains("TRANSFER"))
                bms.UpdateMovementOrder(Fill(new MovementOrder { IsActive = true }, entity));
            else
                bms.UpdateAdmissionOrder(Fill(new AdmissionOrder { IsActive = true }, entity));
            return true;
        }

        private T Fill<T>(T order, OrderAction entity) where T : Order
        {
            order.Id = Manager.NewId();
            order.Ien = entity.OrderId;
            order.VistaSiteId = Manager.SiteId;
            order.OrderedDate = Manager.ToUtc(entity.DateTimeOrdered);
            return order;
        }
    }
}
