/*
 * Empty implementations of three facade service interfaces; they add no members, so they compile
 * only while those interfaces declare none left to implement.
 */
using TORSATRA.Facade.Service;

namespace TORSATRA.Facade.Implementation
{
    public class NewEventOperationsImplementation : INewEventOperations
    {
    }

    public class DiversionOperationsImplementation : IDiversionOperations
    {
    }

    public class WorkflowOperationsImplementation : IWorkflowOperations
    {
    }
}
