/*
 * Routes each task to the Actor of its VistA site, creating that Actor on first use. At the end of
 * a task, it turns the data type the Actor reports into a name.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using TORSATRA.Utils;

namespace TORSATRA.VistaIntegration.Managers.Implementation
{
    /// <summary>One Actor per VistA site: a site's tasks of one data type run one after another.</summary>
    public class OperationManager : IOperationManager
    {
        /// <summary>
        /// Site ids match without regard to case, so "ABC" and "abc" share one Actor. Entries are
        /// never removed.
        /// </summary>
        private readonly Dictionary<string, Actor> actors = new Dictionary<string, Actor>(StringComparer.InvariantCultureIgnoreCase);

        public void RunOperation(string vistaSiteId, Task task, VistaDataType type)
        {
            ActorOf(vistaSiteId).ExecuteTask(task, type);
        }

        public string EndRunTask(string vistaSiteId, Task task)
        {
            VistaDataType type = ActorOf(vistaSiteId).EndExecuteTask(task);
            // None gives "None", and any other type T at site 500 gives "T_500".
            return type == VistaDataType.None ? type.ToString() : type + "_" + vistaSiteId;
        }

        private Actor ActorOf(string vistaSiteId)
        {
            // The lock makes lookup and insertion one step, so two threads cannot create two
            // Actors for one site.
            lock (actors)
            {
                Actor actor;
                if (!actors.TryGetValue(vistaSiteId, out actor))
                    actors.Add(vistaSiteId, actor = new Actor());
                return actor;
            }
        }
    }
}
