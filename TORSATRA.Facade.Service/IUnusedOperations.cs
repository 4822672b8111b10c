namespace TORSATRA.Facade.Service
{
    /// <summary>New-event operations; no caller uses a member yet.</summary>
    public interface INewEventOperations
    {
    }

    /// <summary>Diversion operations; no caller uses a member yet.</summary>
    public interface IDiversionOperations
    {
    }

    /// <summary>Workflow operations; no caller uses a member yet.</summary>
    public interface IWorkflowOperations
    {
    }
}
