using System.Threading.Tasks;
using TORSATRA.Utils;

namespace TORSATRA.VistaIntegration.Managers
{
    /// <summary>Runs the import tasks of the VistA sites, one task of a data type at a time per site.</summary>
    public interface IOperationManager
    {
        /// <summary>Starts the unstarted task, or queues it behind the site's running task of that type.</summary>
        void RunOperation(string vistaSiteId, Task task, VistaDataType type);

        /// <summary>
        /// Ends a finished task and starts the next one queued; gives the task's key
        /// "&lt;type&gt;_&lt;site id&gt;", or "None" for a task that was not running.
        /// </summary>
        string EndRunTask(string vistaSiteId, Task task);
    }
}
