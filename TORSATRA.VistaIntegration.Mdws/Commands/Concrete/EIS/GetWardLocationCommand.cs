/*
 * Fetches a single WardLocation by ien, with all behaviour inherited from BaseSingleCommand.
 */
using TORSATRA.VistaIntegration.Data;

namespace TORSATRA.VistaIntegration.Mdws.Commands.Concrete.EIS
{
    public class GetWardLocationCommand : BaseSingleCommand<WardLocation>
    {
    }
}
