/*
 * Lists HospitalLocation entries through BaseListEntityCommand, with no screen or behaviour of its
 * own.
 */
using Mdws2ORM;
using Mdws2ORM.Maps;
using TORSATRA.VistaIntegration.Data;
using TORSATRA.VistaIntegration.Mdws.Commands.EntityCommands;

namespace TORSATRA.VistaIntegration.Mdws.Commands.EIS
{
    public class ListHospitalLocationCommand : BaseListEntityCommand<HospitalLocation>
    {
    }
}
