/*
 * Fetches a single Patient by ien, with all behaviour inherited from BaseSingleCommand.
 */
using TORSATRA.VistaIntegration.Data;

namespace TORSATRA.VistaIntegration.Mdws.Commands.EIS
{
    public class GetPatientCommand : BaseSingleCommand<Data.Patient>
    {
    }
}
