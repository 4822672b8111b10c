/*
 * Collects every movement key of a period in one call by paging the base period command from its
 * start until NextPage returns null. The two overrides give the base each movement's key and date.
 */
using System;
using System.Collections.Generic;
using TORSATRA.VistaIntegration.Data;
using Mdws2ORM;

namespace TORSATRA.VistaIntegration.Mdws.Commands.Concrete.WF
{
    /// <summary>The keys of all patient movements of a period, read page by page in one call.</summary>
    public class ListPatientMovementIensCommand : BaseListMovementPeriodCommand<PatientMovementIen>
    {
        public IList<PatientMovementIen> Execute(ISession session)
        {
            Restart();
            var result = new List<PatientMovementIen>();
            IList<PatientMovementIen> page;
            // An empty page is still appended, and only null ends the loop.
            while ((page = NextPage(session)) != null)
                result.AddRange(page);
            return result;
        }

        protected override string GetIen(PatientMovementIen movement)
        {
            return movement.IEN;
        }

        protected override DateTime GetDateTime(PatientMovementIen movement)
        {
            return movement.MovementDate;
        }
    }
}
