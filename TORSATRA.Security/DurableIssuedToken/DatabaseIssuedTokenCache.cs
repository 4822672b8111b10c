/*
 * Stores issued XML security tokens in a SQL Server database, keyed by the session id carried in a
 * Key, as the storage behind the base token cache. Each override opens its own connection inside a
 * TransactionScope that uses the isolation level from configuration, runs one stored procedure,
 * and then completes the scope. AddToken turns the token into text through SerializeCachedToken
 * and sends it as @TOKEN. TryGetToken and TryGetUserSidFromToken both run usp_Get_Security_Token
 * and read the TOKEN column back into a stream. RemoveToken deletes by session id, and every
 * member wraps its work in entry and exit tracing.
 */
using System;
using System.Data;
using System.IO;
using System.IdentityModel.Tokens;
using System.Xml;
using TORSATRA.Security.Configuration;
using System.Transactions;
using System.Data.SqlClient;
using System.Reflection;
using MinoTia.Tracing;
namespace TORSATRA.Security.DurableIssuedToken
{
    /// <summary>
    /// The fields of this class hold only connection settings; the token data lives in the rows the
    /// stored procedures read and write.
    /// </summary>
    internal class DatabaseIssuedTokenCache : IssuedTokenCacheBase
    {
        /// <summary>
        /// Set once in the constructor. Each operation builds a new SqlConnection from it, so no
        /// connection stays open between calls.
        /// </summary>
        private string _connectionString = default(string);
        /// <summary>
        /// Shared by every scope this class creates. Only IsolationLevel is set, so Timeout keeps
        /// its default value.
        /// </summary>
        private TransactionOptions _transactionOptions = new TransactionOptions();

        public DatabaseIssuedTokenCache(IDurableIssuedTokenConfiguration configuration)
            : base(configuration)
        {
            // The start time is taken before tracing so that Exit can receive both the start time
            // and the exit time.
            DateTime methodInvocation = DateTime.UtcNow;
            if (IWTrace.IsEntryEnabled)
            {
                IWTrace.Entry(MethodBase.GetCurrentMethod(), methodInvocation);
            }
            try
            {
                // The values are copied here, so a later change to the configuration object does
                // not reach this instance.
                this._connectionString = configuration.ConnectionString;
                this._transactionOptions.IsolationLevel = configuration.IsolationLevel;
            }
            finally
            {
                // Because this runs in a finally block, the exit trace is written even when the
                // body throws.
                if (IWTrace.IsExitEnabled)
                {
                    IWTrace.Exit(MethodBase.GetCurrentMethod(), DateTime.UtcNow, methodInvocation);
                }
            }
        }

        protected override void AddToken(Key key, GenericXmlSecurityToken token)
        {
            DateTime methodInvocation = DateTime.UtcNow;
            if (IWTrace.IsEntryEnabled)
            {
                IWTrace.Entry(MethodBase.GetCurrentMethod(), methodInvocation);
            }
            try
            {
                SqlParameter sessionIdParameter = new SqlParameter { DbType = DbType.String, ParameterName = "@SESSION_ID", Value = key.SessionId };
                SqlParameter tokenParameter;

                using (var stream = new MemoryStream())
                {
                    // SerializeCachedToken writes the token into the stream and leaves the
                    // position at its end.
                    this.SerializeCachedToken(stream, key.SessionId, token);

                    stream.Flush();
                    // The stream is rewound so that ReadToEnd reads the whole serialized text;
                    // without the Seek it would start at the end and return an empty string.
                    stream.Seek(0, SeekOrigin.Begin);

                    var streamReader = new StreamReader(stream);
                    tokenParameter = new SqlParameter { DbType = DbType.String, ParameterName = "@TOKEN", Value = streamReader.ReadToEnd() };
                    // Closing the reader also closes the MemoryStream, so the outer using only
                    // disposes a stream that is already closed.
                    streamReader.Close();
                }

                // Create a connection object.
                using (SqlConnection connection = new SqlConnection(this._connectionString))
                {
                    // Create and run a transaction scope.
                    using (TransactionScope scope = new TransactionScope(TransactionScopeOption.Required, this._transactionOptions))
                    {
                        // Create a command object.
                        SqlCommand command = new SqlCommand("usp_Insert_Security_Token", connection);

                        // Assign the type of command.
                        command.CommandType = CommandType.StoredProcedure;

                        // Should be created in a transaction context.
                        command.Parameters.Add(sessionIdParameter);
                        command.Parameters.Add(tokenParameter);

                        // Opening the connection inside the scope enlists it in the ambient
                        // transaction; a connection opened before the scope was created would run
                        // the procedure outside it.
                        connection.Open();
                        command.ExecuteNonQuery();

                        // Complete marks the transaction to commit when the scope is disposed. If
                        // ExecuteNonQuery throws, this line is skipped and disposal rolls the
                        // insert back. With Required, a caller's existing transaction is joined,
                        // and that outer scope decides the commit.
                        scope.Complete();

                        connection.Close();
                    }
                }
            }
            finally
            {
                if (IWTrace.IsExitEnabled)
                {
                    IWTrace.Exit(MethodBase.GetCurrentMethod(), DateTime.UtcNow, methodInvocation);
                }
            }
        }

        protected override bool TryGetToken(Key key, out GenericXmlSecurityToken cachedToken)
        {
            DateTime methodInvocation = DateTime.UtcNow;
            if (IWTrace.IsEntryEnabled)
            {
                IWTrace.Entry(MethodBase.GetCurrentMethod(), methodInvocation);
            }
            try
            {
                // The same @SESSION_ID parameter shape is used by all four procedures, so the
                // session id is the only lookup key sent to the database.
                SqlParameter sessionIdParameter = new SqlParameter { DbType = DbType.String, ParameterName = "@SESSION_ID", Value = key.SessionId };
                bool success = false;
                // The out parameter must be assigned on every path, so a missing row returns false
                // with cachedToken left null.
                cachedToken = null;

                // Create a connection object.
                using (SqlConnection connection = new SqlConnection(this._connectionString))
                {
                    // Create and run a transaction scope.
                    using (TransactionScope scope = new TransactionScope(TransactionScopeOption.Required, this._transactionOptions))
                    {
                        // Create a command object.
                        SqlCommand command = new SqlCommand("usp_Get_Security_Token", connection);

                        // Assign the type of command.
                        command.CommandType = CommandType.StoredProcedure;

                        // Should be created in a transaction context.
                        command.Parameters.Add(sessionIdParameter);

                        connection.Open();
                        SqlDataReader reader = command.ExecuteReader();

                        // Only the first row is used; any further rows the procedure returns are
                        // ignored.
                        if (reader.Read())
                        {
                            success = true;

                            using (var stream = new MemoryStream())
                            {
                                var streamWriter = new StreamWriter(stream);
                                // The indexer returns an object and Write stores its ToString
                                // text, so a DBNull column becomes an empty stream.
                                streamWriter.Write(reader["TOKEN"]);
                                // Flush pushes the buffered characters into the MemoryStream;
                                // without it the rewound stream could be empty when the
                                // deserializer reads it.
                                streamWriter.Flush();
                                stream.Seek(0, SeekOrigin.Begin);

                                // atleast we have one token cached with this congfiguration, return it.
                                DeserializeCachedToken(stream, key, out cachedToken);
                                // The writer is closed only after deserialization, because closing
                                // it also closes the stream the deserializer reads.
                                streamWriter.Close();
                            }
                        }

                        reader.Close();
                        // The read is completed even though nothing is written. An uncompleted
                        // scope is rolled back when disposed, and inside a caller's transaction it
                        // would abort the whole outer transaction.
                        scope.Complete();

                        connection.Close();
                    }
                }
                return success;
            }
            finally
            {
                if (IWTrace.IsExitEnabled)
                {
                    IWTrace.Exit(MethodBase.GetCurrentMethod(), DateTime.UtcNow, methodInvocation);
                }
            }
        }

        protected override void RemoveToken(Key key)
        {
            DateTime methodInvocation = DateTime.UtcNow;
            if (IWTrace.IsEntryEnabled)
            {
                IWTrace.Entry(MethodBase.GetCurrentMethod(), methodInvocation);
            }
            try
            {
                SqlParameter sessionIdParameter = new SqlParameter { DbType = DbType.String, ParameterName = "@SESSION_ID", Value = key.SessionId };

                // Create a connection object.
                using (SqlConnection connection = new SqlConnection(this._connectionString))
                {
                    // Create and run a transaction scope.
                    using (TransactionScope scope = new TransactionScope(TransactionScopeOption.Required, this._transactionOptions))
                    {
                        // Create a command object.
                        SqlCommand command = new SqlCommand("usp_Delete_Security_Token", connection);

                        // Assign the type of command.
                        command.CommandType = CommandType.StoredProcedure;

                        // Should be created in a transaction context.
                        command.Parameters.Add(sessionIdParameter);

                        connection.Open();
                        command.ExecuteNonQuery();

                        scope.Complete();

                        connection.Close();
                    }
                }
            }
            finally
            {
                if (IWTrace.IsExitEnabled)
                {
                    IWTrace.Exit(MethodBase.GetCurrentMethod(), DateTime.UtcNow, methodInvocation);
                }
            }
        }

        protected override string TryGetUserSidFromToken(Key key)
        {
            DateTime methodInvocation = DateTime.UtcNow;
            if (IWTrace.IsEntryEnabled)
            {
                IWTrace.Entry(MethodBase.GetCurrentMethod(), methodInvocation);
            }
            try
            {
                SqlParameter sessionIdParameter = new SqlParameter { DbType = DbType.String, ParameterName = "@SESSION_ID", Value = key.SessionId };
                // Stays null when no row exists, when no matching element is found, or when the
                // stored text cannot be parsed as XML.
                string userSid = null;

                // Create a connection object.
                using (SqlConnection connection = new SqlConnection(this._connectionString))
                {
                    // Create and run a transaction scope.
                    using (TransactionScope scope = new TransactionScope(TransactionScopeOption.Required, this._transactionOptions))
                    {
                        // Create a command object.
                        SqlCommand command = new SqlCommand("usp_Get_Security_Token", connection);

                        // Assign the type of command.
                        command.CommandType = CommandType.StoredProcedure;

                        // Should be created in a transaction context.
                        command.Parameters.Add(sessionIdParameter);

                        connection.Open();
                        SqlDataReader reader = command.ExecuteReader();

                        if (reader.Read())
                        {
                            using (var stream = new MemoryStream())
                            {
                                var streamWriter = new StreamWriter(stream);
                                streamWriter.Write(reader["TOKEN"]);
                                streamWriter.Flush();
                                // Same rewind as in TryGetToken: the XmlReader below must start at
                                // the first serialized byte.
                                stream.Seek(0, SeekOrigin.Begin);

                                // atleast we have one token cached with this congfiguration, read the UserSid from it
                                using (
                                    XmlReader r = XmlReader.Create(
                                            stream,
                                            new XmlReaderSettings
                                            {
                                                XmlResolver = null,
                                                DtdProcessing = DtdProcessing.Prohibit
                                            }))
                                {
                                    try
                                    {
                                        while (r.Read())
                                        {
                                            // Name includes any prefix, so only an element named
                                            // exactly Attribute matches. HasAttributes excludes
                                            // end tags. The Name attribute must equal UserSID with
                                            // the same case. For example, <Attribute
                                            // Name="UserSID">abc</Attribute> yields abc.
                                            if (r.Name.Equals("Attribute") && r.HasAttributes && "UserSID".Equals(r.GetAttribute("Name")))
                                            {
                                                // ReadElementString returns the element's text and
                                                // throws XmlException if the element holds child
                                                // elements, so an Attribute whose value sits in
                                                // nested elements gives null here.
                                                userSid = r.ReadElementString();
                                                break;
                                            }
                                        }
                                    }
                                    catch (XmlException)
                                    {
                                        // not much we can do if the cached token cannot be deserialized.
                                        userSid = null;
                                    }
                                    finally
                                    {
                                        r.Close();
                                    }
                                }
                                // Closing the writer here also closes the MemoryStream, after the
                                // XmlReader has finished with it.
                                streamWriter.Close();
                            }
                        }

                        reader.Close();
                        scope.Complete();

                        connection.Close();
                    }
                }
                // Callers only get the text of the first matching element or null; a parse failure
                // is not told apart from a missing token.
                return userSid;
            }
            finally
            {
                if (IWTrace.IsExitEnabled)
                {
                    IWTrace.Exit(MethodBase.GetCurrentMethod(), DateTime.UtcNow, methodInvocation);
                }
            }
        }
    }
}
