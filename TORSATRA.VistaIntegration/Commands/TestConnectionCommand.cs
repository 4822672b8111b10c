/*
 * Checks whether a VistA site can be reached with the given credentials by opening a session and
 * recording the outcome in Succes and ErrorMessage. Only VistAConnectionException is caught; any
 * other exception leaves Run, but a session that was created is closed first.
 */
using TORSATRA.Utils;
using TORSATRA.VistaIntegration.Data;
using TORSATRA.VistaIntegration.Exceptions;
using TORSATRA.VistaIntegration.Operations.Concrete;
using TORSATRA.VistaIntegration.VistA;

namespace TORSATRA.VistaIntegration.Commands
{
    public class TestConnectionCommand
    {
        #region Properties

        public bool Succes { get; private set; }
        public string ErrorMessage { get; private set; }

        #endregion

        #region Logger

        private static readonly TorsatraLogger Logger = new TorsatraLogger("VistaIntegration TestConnectionCommand Message: ");

        #endregion

        #region Fields

        private readonly IVistASessionFactory sessionFactory;

        #endregion

        #region Constructors

        public TestConnectionCommand(IVistASessionFactory sessionFactory)
        {
            this.sessionFactory = sessionFactory;
        }

        #endregion

        #region Methods

        public void Run(VistASite site, VistAConnectionInfo connection)
        {
            IVistASession session = null;
            try
            {
                session = sessionFactory.MakeVistASession(site);
                session.Open(connection);
                // ErrorMessage isn't cleared here, so after a failed run followed by a successful
                // one it still holds the earlier message.
                Succes = true;
            }
            catch (VistAConnectionException e)
            {
                Succes = false;
                ErrorMessage = e.Message;
                // The full exception text is logged only when there is an inner exception;
                // otherwise only the message is kept.
                if (e.InnerException != null)
                {
                    Logger.LogError(e.ToString());
                }
            }
            finally
            {
                if (session != null)
                {
                    session.Close();
                }
            }
        }

        #endregion
    }
}
