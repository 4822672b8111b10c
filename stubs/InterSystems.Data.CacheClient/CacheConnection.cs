// Stand-in for the InterSystems Caché ADO.NET provider (InterSystems.Data.CacheClient), which is not
// available on these machines. It is not a Caché server: a connection opens the SQLite database file
// that the Database argument names (relative to the program's folder), built from vista-site.sql
// with the VistA tables the TORSATRA queries read, and hands the SQL of its commands on to SQLite
// (Mono.Data.Sqlite) after turning the Caché forms they use into SQLite's (CacheCommand). Open
// checks the server, port, user and password against the database's own settings table
// (STANDIN_SETTINGS) and fails with a CacheException as a server would. Only the members the
// TORSATRA Caché session and query call are here.
using System;
using System.Data;
using System.Data.Common;
using System.IO;
using Mono.Data.Sqlite;

namespace InterSystems.Data.CacheClient
{
    public class CacheConnection : DbConnection
    {
        private readonly string server;
        private readonly string port;
        private readonly string database;
        private readonly string user;
        private readonly string password;
        private readonly string logFile;

        internal SqliteConnection Sqlite { get; private set; }

        public CacheConnection(string server, string port, string database, string user, string password)
        {
            this.server = server;
            this.port = port;
            this.database = database;
            this.user = user;
            this.password = password;
        }

        public CacheConnection(string server, string port, string database, string user, string password, string logFile)
            : this(server, port, database, user, password)
        {
            this.logFile = logFile;
        }

        public override string ConnectionString
        {
            get { return string.Format("Server={0};Port={1};Database={2};User={3}", server, port, database, user); }
            set { throw new NotSupportedException(); }
        }

        public override string Database { get { return database; } }

        public override string DataSource { get { return server + "[" + port + "]"; } }

        public override string ServerVersion { get { return "SQLite " + (Sqlite != null ? Sqlite.ServerVersion : string.Empty); } }

        public override ConnectionState State { get { return Sqlite != null ? ConnectionState.Open : ConnectionState.Closed; } }

        public override void Open()
        {
            if (Sqlite != null)
                throw new InvalidOperationException("The connection is already open.");

            var file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, database);
            if (!File.Exists(file))
                throw new CacheException(string.Format("Cannot connect to server {0} port {1}: namespace {2} does not exist", server, port, database));

            var sqlite = new SqliteConnection("Data Source=" + file);
            sqlite.Open();
            string error = null;
            if (Setting(sqlite, "Server") != server || Setting(sqlite, "Port") != port)
                error = string.Format("Cannot connect to server {0} port {1}", server, port);
            else if (Setting(sqlite, "User") != user || Setting(sqlite, "Password") != password)
                error = string.Format("Access Denied: user {0} cannot log in to namespace {1}", user, database);
            if (error != null)
            {
                sqlite.Dispose();
                throw new CacheException(error);
            }

            Sqlite = sqlite;
            Log("Connected to " + DataSource + " " + database + " as " + user);
        }

        private static string Setting(SqliteConnection sqlite, string name)
        {
            using (var command = sqlite.CreateCommand())
            {
                command.CommandText = "SELECT VALUE FROM STANDIN_SETTINGS WHERE NAME = ?";
                command.Parameters.Add(new SqliteParameter { Value = name });
                return command.ExecuteScalar() as string;
            }
        }

        public override void Close()
        {
            if (Sqlite == null)
                return;
            Sqlite.Dispose();
            Sqlite = null;
            Log("Disconnected");
        }

        internal void Log(string line)
        {
            if (!string.IsNullOrEmpty(logFile))
                File.AppendAllText(logFile, DateTime.Now.ToString("s") + " " + line + Environment.NewLine);
        }

        public override void ChangeDatabase(string databaseName)
        {
            throw new NotSupportedException();
        }

        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
        {
            throw new NotSupportedException();
        }

        protected override DbCommand CreateDbCommand()
        {
            return new CacheCommand { Connection = this };
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                Close();
            base.Dispose(disposing);
        }
    }
}
