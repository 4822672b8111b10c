/*
 * Lists NewPerson entries within StartDate and EndDate.
 */
using Mdws2ORM;
using Mdws2ORM.Maps;
using TORSATRA.VistaIntegration.Data;
using TORSATRA.VistaIntegration.Mdws.Commands.EntityCommands;

namespace TORSATRA.VistaIntegration.Mdws.Commands.EIS
{
    public class ListNewPersonCommand : BaseListEntityPeriodCommand<NewPerson>
    {
        protected override void InitScreenPeriodBuilder(ScreenPeriodBuilder screenPeriodBuilder)
        {
            // The period test fills {0} of this format and runs on x, which the format's prefix
            // sets from the entry before the test.
            screenPeriodBuilder
                .Format("S x=$P(^(1),U,7)  I {0}")
                .Variable("x");
        }
    }
}
