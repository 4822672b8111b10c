// Stand-in for the Caché ADO.NET provider's command (see CacheConnection.cs): runs its SQL on the
// connection's SQLite database, after turning the Caché forms into SQLite's: "SELECT TOP n ..."
// becomes "SELECT ... LIMIT n", and a table named with its schema ("VISTA.PATIENT") is the table of
// the one database. A quoted date as the program writes it (DateTime.ToString() in its culture) becomes
// the ISO text that the tables hold. Parameters are positional ("?"); the reader is SQLite's.
using System;
using System.Data;
using System.Data.Common;
using System.Globalization;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace InterSystems.Data.CacheClient
{
    public class CacheCommand : DbCommand
    {
        private static readonly Regex Top = new Regex(@"^\s*SELECT\s+(DISTINCT\s+)?TOP\s+(\d+)\s+(.*)$", RegexOptions.IgnoreCase | RegexOptions.Singleline);
        private static readonly Regex SchemaTable = new Regex(@"\b(FROM|JOIN)\s+[A-Za-z%][\w%]*\.(?=\w)", RegexOptions.IgnoreCase);
        private static readonly Regex Quoted = new Regex("'([^']*)'");

        private readonly SqliteCommand command = new SqliteCommand();
        private CacheConnection connection;

        public override string CommandText { get; set; }

        public override int CommandTimeout { get; set; }

        public override CommandType CommandType { get; set; }

        public override bool DesignTimeVisible { get; set; }

        public override UpdateRowSource UpdatedRowSource { get; set; }

        protected override DbConnection DbConnection
        {
            get { return connection; }
            set { connection = (CacheConnection)value; }
        }

        protected override DbParameterCollection DbParameterCollection { get { return command.Parameters; } }

        protected override DbTransaction DbTransaction { get; set; }

        protected override DbParameter CreateDbParameter()
        {
            return command.CreateParameter();
        }

        private SqliteCommand ToSqlite()
        {
            if (connection == null || connection.Sqlite == null)
                throw new InvalidOperationException("The command's connection is not open.");
            var sql = Top.Replace(CommandText, "SELECT $1$3 LIMIT $2");
            sql = Quoted.Replace(sql, m =>
            {
                DateTime date;
                return DateTime.TryParseExact(m.Groups[1].Value, "G", CultureInfo.CurrentCulture, DateTimeStyles.None, out date)
                    ? "'" + date.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) + "'" : m.Value;
            });
            command.CommandText = SchemaTable.Replace(sql, "$1 ");
            command.Connection = connection.Sqlite;
            connection.Log(CommandText);
            return command;
        }

        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
        {
            return ToSqlite().ExecuteReader(behavior);
        }

        public override int ExecuteNonQuery()
        {
            return ToSqlite().ExecuteNonQuery();
        }

        public override object ExecuteScalar()
        {
            return ToSqlite().ExecuteScalar();
        }

        public override void Prepare()
        {
        }

        public override void Cancel()
        {
            command.Cancel();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                command.Dispose();
            base.Dispose(disposing);
        }
    }
}
