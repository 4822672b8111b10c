/*
 * Keeps the settings for one service in a registry subkey named after that service, and uses them
 * to install or uninstall the service through the service control wrapper. Each setting accessor
 * moves the shared registry object into the service's subkey, reads or writes one value, and then
 * moves it back. Every member therefore depends on the registry object sitting at the application
 * subkey between calls. ServiceName must be set first, because it chooses both the subkey and the
 * service to act on.
 */
using System;

using System.Windows.Forms;
using Jalvelin.Common;

namespace TORSATRAServiceInstaller
{
    class AppSettings
    {

        #region member data
        //private
        const string REG_VAL_PATH = "SrvBinPath";           //registry value name for the Service binary path
        const string REG_VAL_LOGON = "LogonName";           //registry value name for the user name to run the service as
        const string REG_VAL_PWD = "Password";              //registry value name for the service account password
        const string REG_VAL_ST = "StartupType";            //registry value name for the service startup type
        const string APP_NAME = "TORSATRA Service Uitlity";      //application name
        
        /// <summary>
        /// Null until it is set through the constructor or ServiceName; it names both the registry
        /// subkey and the service.
        /// </summary>
        string m_CurrService;
        /// <summary>
        /// Only InstallService and DeleteService update this, copying the service manager's error
        /// after their call.
        /// </summary>
        int m_LastError = 0;                                //last windows error code
        /// <summary>
        /// Shared by every accessor below. Its current subkey is changed and then restored inside
        /// each one.
        /// </summary>
        SLS_Registry m_objReg = new SLS_Registry(SLS_Registry.BuildApplicationSubKeyString());
        /// <summary>
        /// Used only by Password, to encrypt on write and decrypt on read.
        /// </summary>
        SLS_StringEncrypter m_objEncrypt = new SLS_StringEncrypter();
        #endregion
        #region construction
        public AppSettings()
        {
            //NOP
        }
        public AppSettings(string currSrv)
        {
            ServiceName = currSrv;
        }
#endregion

        #region properties
        public int GetLastWinError
        {
            get { return m_LastError; }
        }
        public string AppName 
        { 
            get { return APP_NAME; }
        }
        public string ServiceName
        {
            get { return m_CurrService; }
            set { m_CurrService = value; }
        }

        public bool InstallService()
        {
            bool bSucceed = true;
            SLS_ServiceCtlMgr objService = new SLS_ServiceCtlMgr();

            //Install the service
            if (0 < Logon.Length)
            {
                // A stored logon name selects this overload, which also passes the stored startup
                // type and the decrypted password. The service name is given for both name
                // arguments.
                bSucceed = objService.InstallService(BinaryPath, m_CurrService, m_CurrService,
                    (int)StartupType, Logon, Password);
                m_LastError = objService.GetLastWinError;
            }
            else
            {
                // With no stored logon, the stored startup type and password are not passed.
                bSucceed = objService.InstallService(BinaryPath, m_CurrService, m_CurrService);
                m_LastError = objService.GetLastWinError;
            }

            return bSucceed;
        }

        /// <summary>
        /// The settings subkey is deleted before the uninstall runs. The returned result and error
        /// code reflect only the uninstall.
        /// </summary>
        public bool DeleteService()
        {
            //delete the registry settings stored
            m_objReg.DeleteSubKeyTree(String.Format("{0}\\{1}", m_objReg.GetCurrentSubKeyString(), m_CurrService));


            //delete the service
            SLS_ServiceCtlMgr objSrv = new SLS_ServiceCtlMgr();
            bool bSucceed = objSrv.UninstallService(m_CurrService);
            m_LastError = objSrv.GetLastWinError;

            return bSucceed;
        }

        public string BinaryPath
        {
            set 
            {
                string currKey = m_objReg.GetCurrentSubKeyString();
                m_objReg.ChangeCurrentSubKey(String.Format("{0}\\{1}", currKey, ServiceName));
                // An empty string leaves any existing value untouched instead of clearing it. A
                // null value throws at Length.
                if (0 < value.Length)
                    m_objReg.SetStringValue(REG_VAL_PATH, value);
                // Restoring the saved path keeps the next accessor building its path from the
                // application subkey. Without it, a second access would target App\Svc\Svc instead
                // of App\Svc.
                m_objReg.ChangeCurrentSubKey(currKey);
            }
            get 
            {
                string szVal = String.Empty;
                string currKey = m_objReg.GetCurrentSubKeyString();
                m_objReg.ChangeCurrentSubKey(String.Format("{0}\\{1}", currKey, ServiceName));
                szVal = m_objReg.GetStringValue(REG_VAL_PATH);
                m_objReg.ChangeCurrentSubKey(currKey);
                return szVal;
            }
        }

        public string Logon
        {
            set
            {
                string currKey = m_objReg.GetCurrentSubKeyString();
                m_objReg.ChangeCurrentSubKey(String.Format("{0}\\{1}", currKey, ServiceName));
                if (0 < value.Length)
                    m_objReg.SetStringValue(REG_VAL_LOGON, value);
                m_objReg.ChangeCurrentSubKey(currKey);
            }
            get
            {
                string szVal = String.Empty;
                string currKey = m_objReg.GetCurrentSubKeyString();
                m_objReg.ChangeCurrentSubKey(String.Format("{0}\\{1}", currKey, ServiceName));
                szVal = m_objReg.GetStringValue(REG_VAL_LOGON);
                m_objReg.ChangeCurrentSubKey(currKey);
                return szVal;
            }
        }

        public string Password
        {
            set
            {
                string currKey = m_objReg.GetCurrentSubKeyString();
                m_objReg.ChangeCurrentSubKey(String.Format("{0}\\{1}", currKey, ServiceName));
                if (0 < value.Length)
                    m_objReg.SetStringValue(REG_VAL_PWD, m_objEncrypt.EncryptString(value));
                m_objReg.ChangeCurrentSubKey(currKey);
            }
            get
            {
                string szVal = String.Empty;
                string currKey = m_objReg.GetCurrentSubKeyString();
                m_objReg.ChangeCurrentSubKey(String.Format("{0}\\{1}", currKey, ServiceName));
                szVal = m_objReg.GetStringValue(REG_VAL_PWD);
                // An empty stored value is returned as is, without decryption.
                if (0 < szVal.Length)
                    szVal = m_objEncrypt.DecryptString(szVal);
                m_objReg.ChangeCurrentSubKey(currKey);
                return szVal;
            }
        }

        /// <summary>
        /// This is stored as a registry DWORD. InstallService casts it to int before passing it on.
        /// </summary>
        public uint StartupType
        {
            set
            {
                string currKey = m_objReg.GetCurrentSubKeyString();
                m_objReg.ChangeCurrentSubKey(String.Format("{0}\\{1}", currKey, ServiceName));
                // Unlike the string setters, there is no skip here, so zero is written like any
                // other value.
                m_objReg.SetDWORDValue(REG_VAL_ST, value);
                m_objReg.ChangeCurrentSubKey(currKey);
            }
            get
            {
                uint nVal = 0;
                string currKey = m_objReg.GetCurrentSubKeyString();
                m_objReg.ChangeCurrentSubKey(String.Format("{0}\\{1}", currKey, ServiceName));
                nVal = m_objReg.GetDWORDValue(REG_VAL_ST);
                m_objReg.ChangeCurrentSubKey(currKey);
                return nVal;
            }
        }

        #endregion
    }
}
