namespace TORSATRA.Utils
{
    public enum DataRetrievalMethod
    {
        NotSet,
        ODBC,
        RPC,
        MDWS
    }

    /// <summary>Status of a job log; a job that runs, executes or waits is one state.</summary>
    public enum JobStatus
    {
        Running,
        Executing = Running,
        Waiting = Running,
        Success,
        PartialSuccess,
        Failed
    }

    /// <summary>How a job was started; a run by the scheduler is an automatic one.</summary>
    public enum JobLaunchType
    {
        Automatic,
        Scheduler = Automatic,
        Manual,
        Monthly
    }

    /// <summary>VistA patient movement transaction types, by their VistA number.</summary>
    public enum MovementTransactionType
    {
        Admission = 1,
        Transfer = 2,
        Discharge = 3,
        CheckIn = 4,
        CheckOut = 5,
        SpecialtyTransfer = 6
    }

    public enum ActType
    {
        Admission,
        Movement,
        Discharge,
        Transfer
    }
}
