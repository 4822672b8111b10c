/*
 * Lists FacilityTreatingSpecialty entries through BaseListEntityCommand, with no screen or
 * behaviour of its own.
 */
using TORSATRA.VistaIntegration.Data;
using Mdws2ORM.Maps;
using TORSATRA.VistaIntegration.Mdws.Commands.EntityCommands;

namespace TORSATRA.VistaIntegration.Mdws.Commands.EVS
{
    public class ListFacilityTreatingSpecialtyCommand : BaseListEntityCommand<FacilityTreatingSpecialty>
    {
    }
}
