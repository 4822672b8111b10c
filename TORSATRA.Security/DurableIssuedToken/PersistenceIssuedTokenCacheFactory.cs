using System;
using System.Configuration;
using System.IO;
using System.Transactions;
using TORSATRA.Security.Configuration;

namespace TORSATRA.Security.DurableIssuedToken
{
    /// <summary>
    /// Gives the issued-token cache that the settings name: appSettings IssuedTokenCache is "File"
    /// (the default) or "Database"; IssuedTokenCacheConnectionString is the file's path (relative to
    /// the program's folder) or the connection string; IssuedTokenCacheIsolationLevel is the
    /// database transactions' isolation level (ReadCommitted by default).
    /// </summary>
    public static class PersistenceIssuedTokenCacheFactory
    {
        public static IssuedTokenCacheBase GetIssuedTokenCache()
        {
            var settings = ConfigurationManager.AppSettings;
            if ("Database".Equals(settings["IssuedTokenCache"], StringComparison.OrdinalIgnoreCase))
            {
                IsolationLevel level;
                if (!Enum.TryParse(settings["IssuedTokenCacheIsolationLevel"], out level))
                    level = IsolationLevel.ReadCommitted;
                return new DatabaseIssuedTokenCache(new Settings(settings["IssuedTokenCacheConnectionString"], level));
            }
            string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, settings["IssuedTokenCacheConnectionString"] ?? "IssuedTokens.xml");
            return new FileIssuedTokenCache(new Settings(path, IsolationLevel.ReadCommitted));
        }

        private class Settings : IDurableIssuedTokenConfiguration
        {
            public Settings(string connectionString, IsolationLevel isolationLevel)
            {
                ConnectionString = connectionString;
                IsolationLevel = isolationLevel;
            }

            public string ConnectionString { get; private set; }

            public IsolationLevel IsolationLevel { get; private set; }
        }
    }
}
