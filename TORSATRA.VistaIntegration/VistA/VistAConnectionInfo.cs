/*
 * Carries the connection string and the access and verify codes that a VistA session's Open
 * receives; the constructor sets them once and they are read-only afterwards.
 */
namespace TORSATRA.VistaIntegration.VistA
{
    public class VistAConnectionInfo
    {
        #region Constructors

        public VistAConnectionInfo(string connectionString, string accessCode, string verifyCode)
        {
            ConnectionString = connectionString;
            AccessCode = accessCode;
            VerifyCode = verifyCode;
        }

        #endregion

        #region Properties

        public string ConnectionString { get; private set; }
        public string AccessCode { get; private set; }
        public string VerifyCode { get; private set; }

        #endregion

    }
}
