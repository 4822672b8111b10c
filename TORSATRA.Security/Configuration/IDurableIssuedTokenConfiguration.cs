using System.Transactions;

namespace TORSATRA.Security.Configuration
{
    /// <summary>Where the issued tokens are kept.</summary>
    public interface IDurableIssuedTokenConfiguration
    {
        /// <summary>The database connection string, or the path of the file cache.</summary>
        string ConnectionString { get; }

        /// <summary>The isolation level of the database cache's transactions.</summary>
        IsolationLevel IsolationLevel { get; }
    }
}
