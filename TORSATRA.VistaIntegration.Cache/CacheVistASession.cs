/*
 * Manages one ODBC connection to an InterSystems Caché database for a VistA site. The constructor
 * records the site, Open checks the connection info, builds the connection and schema from it and
 * opens it, and MakeQuery returns query objects bound to this session. Close and Dispose share one
 * path that marks the session finished, so it cannot be opened again.
 */
using System;
using TORSATRA.Utils;
using TORSATRA.VistaIntegration.VistA;
using InterSystems.Data.CacheClient;

namespace TORSATRA.VistaIntegration.Cache
{
    public class CacheVistASession : IVistASession, IDisposable
    {
        /// <summary>
        /// Set only after the connection opens successfully, and makes a second Open call throw.
        /// </summary>
        private bool _isOpen;
        private bool _isDisposed;

        public TORSATRA.VistaIntegration.Data.VistASite VistASite { get; private set; }

        public CacheConnection OdbcConnection { get; private set; }

        public string Schema { get; private set; }

        public CacheVistASession(TORSATRA.VistaIntegration.Data.VistASite site)
        {
            this.VistASite = site;
        }

        public void Open(VistAConnectionInfo vistASite)
        {
            if (_isOpen)
            {
                throw new InvalidOperationException("CACHE ODBC: VistA session is already open!");
            }

            if (_isDisposed)
            {
                throw new ObjectDisposedException("CACHEVistASession");
            }

            if (string.IsNullOrEmpty(vistASite.ConnectionString))
            {
                throw new TORSATRA.VistaIntegration.Exceptions.VistAConnectionException("CACHE ODBC connection string is null or empty!");
            }

            if (string.IsNullOrEmpty(vistASite.AccessCode))
            {
                throw new TORSATRA.VistaIntegration.Exceptions.VistAConnectionException("CACHE ODBC user name is null or empty!");
            }

            if (string.IsNullOrEmpty(vistASite.VerifyCode))
            {
                throw new VistaIntegration.Exceptions.VistAConnectionException("CACHE ODBC password is null or empty!");
            }

            string schema = null;
            // The access code and verify code serve as the ODBC user name and password, and the
            // schema comes back through the out parameter.
            OdbcConnection = Utils.ParseConnectionString(vistASite.ConnectionString, vistASite.AccessCode,
                                                        vistASite.VerifyCode, out schema);
            Schema = schema;

            // If no connection is built, Open returns without error and the session stays not
            // open.
            if (OdbcConnection != null)
            {
                try
                {
                    OdbcConnection.Open();
                    _isOpen = true;
                }
                catch (Exception e)
                {
                    // Any failure while opening reaches callers as VistAConnectionException.
                    throw new VistaIntegration.Exceptions.VistAConnectionException(e);
                }
            }
        }

        public void Close()
        {
            if (_isDisposed)
                return;

            // Marking the session disposed first makes a repeated Close or Dispose return at once,
            // and a later Open throw ObjectDisposedException.
            _isDisposed = true;
            _isOpen = false;

            if (OdbcConnection == null)
                return;

            OdbcConnection.Close();
        }

        public IVistAQuery MakeQuery()
        {
            return new CacheVistAQuery(this);
        }

        public void Dispose()
        {
            this.Close();
        }

        /// <summary>
        /// Returns true without checking the connection.
        /// </summary>
        public bool IsAlive()
        {
            return true;
        }
    }
}
