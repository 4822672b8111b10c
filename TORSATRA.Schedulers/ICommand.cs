namespace TORSATRA.Schedulers
{
    /// <summary>A job that a scheduler runs each time its calendar is due.</summary>
    public interface ICommand
    {
        void Run(Scheduler scheduler);
    }
}
