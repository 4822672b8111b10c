using System;
using System.Collections.Generic;
using TORSATRA.VistaIntegration.Data;
using Mdws2ORM;

namespace TORSATRA.VistaIntegration.Mdws.Commands.Concrete.WF
{
    /// <summary>The patient movements of a period, a page a call, null once the period is read.</summary>
    public class ListPatientMovementCommand : BaseListMovementPeriodCommand<PatientMovement>
    {
        public IList<PatientMovement> Execute(ISession session)
        {
            return NextPage(session);
        }

        protected override string GetIen(PatientMovement movement)
        {
            return movement.IEN;
        }

        protected override DateTime GetDateTime(PatientMovement movement)
        {
            return movement.DateTime;
        }
    }
}
