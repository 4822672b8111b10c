/*
 * Holds one connection to a VistA site through the MDWS query SOAP client. Open builds the client,
 * points it at the site's endpoint if one is set, and calls visitSite with visitor credentials.
 * Those credentials are read once from app settings into static fields shared by every session,
 * and certain faults are retried after delays. Callers run work through RunClientAction, which
 * needs an open, undisposed session. Close or Dispose ends the session for good, so a closed
 * instance cannot be reopened.
 */
using System;
using System.Configuration;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Threading;
using TORSATRA.VistaIntegration.Data;
using TORSATRA.VistaIntegration.Exceptions;
using TORSATRA.VistaIntegration.VistA;
using Mdws2ORM.QuerySvcService;

namespace TORSATRA.VistaIntegration.Mdws
{
    public class MdwsVistASession : IVistASession
    {
        /// <summary>
        /// Visitor credentials filled once by the static constructor and passed to every instance's
        /// visitSite calls.
        /// </summary>
        private static string userPwd;
        private static string userSiteCode;
        private static string userName;
        private static string userDuz;
        private static string userSsn;
        private static string userContext;

        private QuerySvcSoapClient _client;
        private bool _isOpen;
        /// <summary>
        /// Set by Close and never cleared, so it marks a session that can no longer be opened or
        /// used.
        /// </summary>
        private bool _isDisposable;

        public MdwsVistASession(VistASite site)
        {
            VistASite = site;
        }

        /// <summary>
        /// Runs once per application domain before first use; if InitUserSettings throws, the
        /// runtime raises a TypeInitializationException and the type stays unusable.
        /// </summary>
        static MdwsVistASession()
        {
            InitUserSettings();
        }

        public QuerySvcSoap Client
        {
            get { return _client; }
        }

        public VistASite VistASite { get; private set; }

        private void CheckIsOpen()
        {
            if (_isDisposable)
                throw new ObjectDisposedException("MdwsVistASession");
            if (!_isOpen)
                throw new InvalidOperationException("VistA session is not open");
        }

        private void OnFault(FaultTO fault)
        {
            // This fault is accepted as success: no exception is raised, so Open still marks the
            // session open.
            if (fault.message == "That site id is in use")
                return;

            // A retryable fault that outlasted all of VisitSite's attempts gets a generic message
            // instead of the fault text.
            if (TryAgain(fault))
                throw new VistAConnectionException("Try again later.");

            throw new VistAConnectionException(fault.message);
        }

        private bool TryAgain(FaultTO fault)
        {
            if (fault == null)
                return false;

            if (fault.message.Equals("The remote procedure XUS INTRO MSG is not registered to the option XUS SIGNON."))
                return true;

            if (fault.message.Equals("Object synchronization method was called from an unsynchronized block of code."))
                return true;

            return false;
        }

        private UserTO TryConnect(string userPwd, string number, string userSiteCode, string userName, string userDuz,
                                  string userSsn, string userContext, int seconds)
        {
            // Waits before calling, so the delay spaces this attempt from the previous failed one.
            Thread.Sleep(TimeSpan.FromSeconds(seconds));
            return _client.visitSite(userPwd, number, userSiteCode, userName, userDuz, userSsn, userContext);
        }

        private static void InitUserSettings()
        {
            try
            {
                userPwd = ConfigurationManager.AppSettings["visitorAppPwd"];
                userSiteCode = ConfigurationManager.AppSettings["visitorUserSiteCode"];
                userName = ConfigurationManager.AppSettings["visitorUserName"];
                userDuz = ConfigurationManager.AppSettings["visitorUserDuz"];
                userSsn = ConfigurationManager.AppSettings["visitorUserSsn"];
                userContext = ConfigurationManager.AppSettings["visitorContext"];
            }
            catch
            {
                throw new VistAConnectionException("Default config parameters are incorrect!");
            }
        }

        private UserTO VisitSite()
        {
            // Trace: one immediate call, then up to three retries after 1, 5 and 10 seconds, each
            // only if the latest fault is one TryAgain accepts, so a caller may wait about 16
            // seconds plus call time. The last result is returned even if it still holds a fault.
            var result = _client.visitSite(userPwd, VistASite.Number, userSiteCode, userName, userDuz, userSsn, userContext);
            if (TryAgain(result.fault))
                result = TryConnect(userPwd, VistASite.Number, userSiteCode, userName, userDuz, userSsn, userContext, 1);
            if (TryAgain(result.fault))
                result = TryConnect(userPwd, VistASite.Number, userSiteCode, userName, userDuz, userSsn, userContext, 5);
            if (TryAgain(result.fault))
                result = TryConnect(userPwd, VistASite.Number, userSiteCode, userName, userDuz, userSsn, userContext, 10);
            return result;
        }

        public void Open(VistAConnectionInfo vistAConnection)
        {
            if (_isOpen)
                throw new InvalidOperationException("VistA session is already open");

            if (_isDisposable)
                throw new ObjectDisposedException("MdwsVistASession");

            try
            {
                InternalOpen(vistAConnection);
            }
            catch(Exception ex)
            {
                // Only an endpoint-not-found error with this message gets one more attempt, which
                // builds a fresh client; a failure of that attempt, or any other error, is wrapped
                // in VistAConnectionException.
                if (ex is EndpointNotFoundException &&
                    ex.Message.StartsWith("There was no endpoint listening"))
                {
                    try
                    {
                        InternalOpen(vistAConnection);
                    }
                    catch(Exception vistAConnectionException)
                    {
                        throw new VistAConnectionException(vistAConnectionException);
                    }
                }
                else
                {
                    throw new VistAConnectionException(ex);
                }
            }

            // Reached only when InternalOpen returned without throwing, which includes the
            // site-in-use fault.
            _isOpen = true;
        }

        private void InternalOpen(VistAConnectionInfo vistAConnection)
        {
            // Client construction is serialized on a lock shared through ProxyManager.
            lock (TORSATRA.Utils.ProxyManager.ClientCreationLock)
                _client = new QuerySvcSoapClient();
            if (!string.IsNullOrEmpty(VistASite.MdwsEndpointUrl))
            {
                var url = new Uri(VistASite.MdwsEndpointUrl);
                // The address is replaced on both the client endpoint and its channel factory
                // endpoint, keeping the existing identity and headers, before the first service
                // call.
                _client.Endpoint.Address = new EndpointAddress(url, _client.Endpoint.Address.Identity,
                    _client.Endpoint.Address.Headers);
                _client.ChannelFactory.Endpoint.Address = new EndpointAddress(url, _client.Endpoint.Address.Identity,
                    _client.Endpoint.Address.Headers);
            }
            // Added before VisitSite so the behavior applies from the first call.
            _client.Endpoint.Behaviors.Add(new MdwsManagerEndpointBehavior());

            var result = VisitSite();

            if (result.fault != null)
            {
                // A site-in-use fault keeps the connection; every other fault disconnects first,
                // and then OnFault throws.
                if (result.fault.message != "That site id is in use")
                    _client.disconnect();
                OnFault(result.fault);
            }
        }

        public void RunClientAction(Action action)
        {
            try
            {
                // CheckIsOpen's own exceptions pass through unwrapped; only communication and
                // timeout errors become VistAConnectionException.
                CheckIsOpen();
                action.Invoke();
            }
            catch (CommunicationException ex)
            {
                throw new VistAConnectionException(ex);
            }
            catch (TimeoutException ex)
            {
                throw new VistAConnectionException(ex);
            }
        }

        public void Close()
        {
            if (_isDisposable)
                return;

            // Flags are set before any client call, so even if shutdown fails the session counts
            // as closed and a repeat Close returns at once.
            _isDisposable = true;
            _isOpen = false;

            if (_client == null) 
                return;

            // A faulted channel can only be aborted, so disconnect is skipped.
            if (_client.State == CommunicationState.Faulted)
            {
                _client.Abort();
                return;
            }

            try
            {
                _client.disconnect();
                _client.Close();
            }
            catch (Exception)
            {
                // Any failure in disconnect or Close falls back to Abort so the channel is still
                // torn down.
                _client.Abort();
            }
        }

        public IVistAQuery MakeQuery()
        {
            // Each query is bound to this session and uses its client.
            return new MdwsVistAQuery(this);
        }

        public void Dispose()
        {
            Close();
        }

        public bool IsAlive()
        {
            try
            {
                if (!_isOpen || _isDisposable)
                    return false;

                // Checks liveness by reconnecting: it disconnects, then runs VisitSite with its
                // retries, so a check can block for seconds and leaves the session on a new site
                // visit. Any exception is reported as not alive.
                _client.disconnect();
                var result = VisitSite();

                if (result.fault == null)
                    return true;

                // A fault whose text contains "already connected" still counts as alive.
                return result.fault.message.Contains("already connected");
            }
            catch
            {
                return false;
            }
        }
    }

}
