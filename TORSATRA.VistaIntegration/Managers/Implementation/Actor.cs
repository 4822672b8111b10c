using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using TORSATRA.Utils;
using System.Configuration;
using System.Threading;

namespace TORSATRA.VistaIntegration.Managers.Implementation
{

    /// <summary>
    /// Serialises tasks per data type: at most one task per VistaDataType is running, later ones
    /// queue in arrival order.
    /// </summary>
    public class Actor
    {
        private object LockThis = new object();

        /// <summary>
        /// Dictionary of running tasks by code list of given protocol
        /// </summary>
        private Dictionary<VistaDataType, Task> _runningTasks = new Dictionary<VistaDataType, Task>();

        /// <summary>
        /// Dictionary of waited tasks by code list of given protocol
        /// </summary>
        private Dictionary<VistaDataType, List<Task>> _waitingTasks = new Dictionary<VistaDataType, List<Task>>();

        /// <summary>
        /// Dictionary of timers
        /// </summary>
        private Dictionary<VistaDataType, Timer> _timers = new Dictionary<VistaDataType, Timer>();

        private static readonly TorsatraLogger Logger = new TorsatraLogger("VistaIntegration Actor Message: ");

        # region TaskSchedulerDelay

        // Paramètre de TaskScheduler
        int taskSchedulerDelayMin = int.Parse(ConfigurationManager.AppSettings["VistaIntegration.TaskSchedulerDelayMin"]); // Durée d'attente minimale avant le démarage d'une tâche (en s)
        /// <summary>
        /// Delays are read at construction; a missing or non-numeric setting makes construction
        /// throw.
        /// </summary>
        int taskSchedulerDelayMax = int.Parse(ConfigurationManager.AppSettings["VistaIntegration.TaskSchedulerDelayMax"]); // Durée d'attente maximale avant le démarage d'une tâche (en s)
        int taskSchedulerDelayStep = int.Parse(ConfigurationManager.AppSettings["VistaIntegration.TaskSchedulerDelayStep"]); // Pas d'attente avant démarage d'une tâche (en s)

        // Random
        CryptoRandom random = new CryptoRandom();

        #endregion

        /// <summary>
        /// All bookkeeping happens under LockThis; the task counts as running from the moment it is
        /// registered, even while its timer is pending.
        /// </summary>
        public void ExecuteTask(Task task, VistaDataType dataType)
        {

            lock (LockThis)
            {
                Logger.LogInformation(System.DateTime.Now.ToString("MM/dd/yyyy hh:mm:ss.fff tt") + " Actor.ExecuteTask() - " + this.GetHashCode());
                string runningTypes = "";
                foreach (VistaDataType t in this._runningTasks.Keys)
                    runningTypes += t.ToString() + "***";
                Logger.LogInformation(System.DateTime.Now.ToString("MM/dd/yyyy hh:mm:ss.fff tt") + " Actor.ExecuteTask()._runningTasks= " + runningTypes);

                // If there is already a running task for this protocol then enqueue current task in the waiting task
                // Else then start it.
                if (this._runningTasks.ContainsKey(dataType))
                {
                    if (!this._waitingTasks.ContainsKey(dataType))
                    {
                        this._waitingTasks.Add(dataType, new List<Task>());
                    }
                    this._waitingTasks[dataType].Add(task);
                }
                else
                {
                    // Registered before starting so a task that finishes immediately still finds
                    // itself in EndExecuteTask.
                    this._runningTasks.Add(dataType, task);
                    try
                    {
                        // Si le délai pour le démarrage de la tache dépasse 0 ('Max' > 'Min')
                        if (taskSchedulerDelayMax > taskSchedulerDelayMin)
                        {
                            //calculer la durée d'attente avant le démarrage de la tache de manière randome  
                            int taskSchedulerDelay = random.Next(taskSchedulerDelayMin, taskSchedulerDelayMax + 1) * taskSchedulerDelayStep * 1000;

                            // Si la durée de l'attente dépasse 0 (En cas d'incrémantation par 0s => le Delay sera égal à 0 => éviter de créer un Timer)
                            if (taskSchedulerDelay > 0)
                            {
                                // One-shot timer (period -1). The dictionary keeps the timer
                                // referenced until its callback runs; Add throws if a timer for
                                // this type is still present.
                                this._timers.Add(dataType, new System.Threading.Timer((state) => this.Timer_OnCallback(dataType, task), null, taskSchedulerDelay, -1));
                            }
                            // Sinon, démarrer directement la tache
                            else
                            {
                                task.Start();
                            }

                        }
                        // Sinon, démarrer directement la tache
                        else
                        {
                            task.Start();
                        }
                    }
                    catch (System.Exception exc)
                    {
                        Logger.LogError(exc.ToString());
                    }
                }
            }
        }
        /// <summary>
        /// The timer is disposed under the lock, but the task is started outside it so the start
        /// cannot block other callers.
        /// </summary>
        private void Timer_OnCallback(VistaDataType dataType, Task task)
        {
            lock (LockThis)
            {
                if (_timers.ContainsKey(dataType))
                {
                    _timers[dataType].Dispose();
                    _timers.Remove(dataType);
                }
            }
            task.Start();
        }
        /// <summary>
        /// Returns the data type the finished task was running under, or None if the task was not
        /// registered as running.
        /// </summary>
        public VistaDataType EndExecuteTask(Task task)
        {
            lock (LockThis)
            {

                Logger.LogInformation(System.DateTime.Now.ToString("MM/dd/yyyy hh:mm:ss.fff tt") + " Actor.EndExecuteTask() - " + this.GetHashCode());
                string runningTypes = "";
                foreach (VistaDataType t in this._runningTasks.Keys)
                    runningTypes += t.ToString() + "***";
                Logger.LogInformation(System.DateTime.Now.ToString("MM/dd/yyyy hh:mm:ss.fff tt") + " Actor.EndExecuteTask()._runningTasks before delete= " + runningTypes);

                if (this._runningTasks.ContainsValue(task))
                {
                    // Dictionary lookup is by key, so the key is found by scanning for the task
                    // value.
                    var pair = this._runningTasks.Where(a => a.Value == task).FirstOrDefault();
                    VistaDataType dataType = pair.Key;

                    Logger.LogInformation(System.DateTime.Now.ToString("MM/dd/yyyy hh:mm:ss.fff tt") + " Actor.EndExecuteTask()._dataType found= " + dataType.ToString());
                    this._runningTasks.Remove(dataType);
                    if (this._waitingTasks.ContainsKey(dataType))
                    {
                        // Dequeues in FIFO order; re-entering ExecuteTask works because Monitor
                        // locks are reentrant on the same thread.
                        Task nextTask = this._waitingTasks[dataType][0];
                        this._waitingTasks[dataType].RemoveAt(0);
                        if (this._waitingTasks[dataType].Count == 0)
                        {
                            this._waitingTasks.Remove(dataType);
                        }

                        // The next task may get its own random delay before starting.
                        this.ExecuteTask(nextTask, dataType);
                    }

                    runningTypes = "";
                    foreach (VistaDataType t in this._runningTasks.Keys)
                        runningTypes += t.ToString() + "***";
                    Logger.LogInformation(System.DateTime.Now.ToString("MM/dd/yyyy hh:mm:ss.fff tt") + " Actor.EndExecuteTask()._runningTasks after delete= " + runningTypes);

                    return dataType;
                }
                return VistaDataType.None;
            }
        }
        public void ClearTaskLists()
        {
            Task[] running;
            lock (LockThis)
            {
                running = _runningTasks.Values.ToArray();
            }
            // Waits outside the lock until every running task ends, so timer callbacks and
            // EndExecuteTask calls from those tasks can still take this lock.
            Task.WaitAll(running);
            lock (LockThis)
            {
                // Disposing a task that never started throws, such as one still waiting on its
                // timer.
                _runningTasks.Values.Where(t => t.IsCompleted).ToList().ForEach(s => s.Dispose());
                _waitingTasks.Values.ForEach(s => s.Where(t => t.IsCompleted).ToList().ForEach(a => a.Dispose()));
                _runningTasks = new Dictionary<VistaDataType, Task>();
                _waitingTasks = new Dictionary<VistaDataType, List<Task>>();
            }
        }
    }
}
