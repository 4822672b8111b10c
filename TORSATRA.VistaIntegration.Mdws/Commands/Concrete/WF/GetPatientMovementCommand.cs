/*
 * Finds one patient movement entry, either by searching the date index or by reading a known entry
 * directly. Without PatientMovementIen, it builds a screen that matches date, movement type and
 * patient, walks only the month of DateTime and asks for one record. With PatientMovementIen, it
 * reads that entry and returns it only when its transaction type falls in one of the accepted
 * ranges. Either path returns null when nothing qualifies.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORSATRA.VistaIntegration.Data;
using TORSATRA.Utils;
using Mdws2ORM;

namespace TORSATRA.VistaIntegration.Mdws.Commands.Concrete.WF
{
    public class GetPatientMovementCommand
    {
        // Params: date, movement type(see MovementType enumeration), patient ien.
        private const string ScreenFormat = "I $P(^(0),U,1)={0},$P(^(0),U,2)={1},$P(^(0),U,3)={2} I {0}";

        public DateTime DateTime { get; set; }
        public string PatientIen { get; set; }
        public MovementTransactionType MovementType { get; set; }
        public string PatientMovementIen { get; set; }

        public PatientMovement Execute(ISession session)
        {
            if (string.IsNullOrEmpty(PatientMovementIen))
            {
                string screen = string.Format(ScreenFormat, Converters.ToInternalFormat(DateTime),
                    (int)MovementType, PatientIen);

                // The index is read from one second earlier so an entry at exactly DateTime is
                // included.
                string from = Converters.ToInternalFormat(DateTime.AddSeconds(-1));

                var param = new ListParamBuilder()
                    .Screen(screen)
                    .Index("B")
                    .Partial(ParamUtilities.GetMonthPart(DateTime))
                    .From(from)
                    .Number("1")
                    .Build();

                // SingleOrDefault would throw on more than one result; Number("1") asks for a
                // single record.
                var result = session.List<PatientMovement>(param);

                // Returns null when nothing is found.
                var found = result.SingleOrDefault();
                return found == null ? null : found.Entity;
            }

            // The trailing comma forms the IENS for a top-level entry.
            var entry = session.Get<PatientMovement>(GetParamBuilder.DefaultParam, PatientMovementIen + ",");
            
            if (entry != null)
            {
                decimal tt = new decimal(0);
                // If TransactionTypeId does not parse, tt stays 0, which falls in no accepted
                // range, so null is returned.
                decimal.TryParse(entry.TransactionTypeId, out tt);
                //(see MovementType enumeration).
                if (tt >= 1M && tt <= 1.1M ||
                    tt >= 2M && tt <= 2.1M ||
                    tt >= 3M && tt <= 3.1M ||
                    tt >= 6M && tt <= 6.1M)
                {
                    return entry;
                }
            }

            return null;
        }
    }
}
