 /*
  * Registers and removes Windows services on the local machine by calling the Service Control
  * Manager API in advapi32 through P/Invoke. Each public method opens the manager, creates or
  * opens one service, closes the handles it opened on its success path, and returns true or false.
  * No handle is kept between calls, so an instance holds only the most recent Win32 error code. A
  * caller that gets false should read GetLastWinError before making another call on the same
  * instance, because the next failure overwrites it.
  */
 using System;
using System.Linq;
using System.Runtime.InteropServices;


namespace TORSATRAServiceInstaller
{
    class SLS_ServiceCtlMgr
    {

        /// <summary>
        /// This class wraps ADVAPI32 service Control Manager calls.
        /// Instal any windows service using InstallService () method. When service is installed
        /// you can run the service with net start <your service name> command or from the command line and start
        /// the service with "net start" command, or from the services administrative tool. 
        /// To uninstall a service call UninstallService() function with the service name.
        /// </summary>


        /// <summary>
        /// Constants related to ADVAPI32 Service Control Manager (SCM)
        /// </summary>
        private const int SC_MANAGER_CREATE_SERVICE = 0x0002;
        private const int SERVICE_WIN32_OWN_PROCESS = 0x00000010;
        private const int SERVICE_ERROR_NORMAL = 0x00000001;
        private const int STANDARD_RIGHTS_REQUIRED = 0xF0000;
        private const int SERVICE_QUERY_CONFIG = 0x0001;
        private const int SERVICE_CHANGE_CONFIG = 0x0002;
        private const int SERVICE_QUERY_STATUS = 0x0004;
        private const int SERVICE_ENUMERATE_DEPENDENTS = 0x0008;
        private const int SERVICE_START = 0x0010;
        private const int SERVICE_STOP = 0x0020;
        private const int SERVICE_PAUSE_CONTINUE = 0x0040;
        private const int SERVICE_INTERROGATE = 0x0080;
        private const int SERVICE_USER_DEFINED_CONTROL = 0x0100;
        /// <summary>
        /// 983551 is 0xF01FF, which is STANDARD_RIGHTS_REQUIRED (0xF0000) ORed with every SERVICE_*
        /// right above (0x1 through 0x100 together make 0x1FF).
        /// </summary>
        private const int SERVICE_ALL_ACCESS = 983551;
        /// <summary>
        /// Start types 0 to 4; the six-argument InstallService passes one of them straight through
        /// as startType.
        /// </summary>
        private const int SERVICE_BOOT_START = 0x00000000;
        private const int SERVICE_SYSTEM_START = 0x00000001;
        private const int SERVICE_AUTO_START = 0x00000002;
        private const int SERVICE_DEMAND_START = 0x00000003;
        private const int SERVICE_DISABLED = 0x00000004;
        /// <summary>
        /// GENERIC_WRITE is 0x40000000 and DELETE is 0x10000; UninstallService uses them as the
        /// access requested on the manager and the service.
        /// </summary>
        private const int GENERIC_WRITE = 1073741824;
        private const int DELETE = 65536;

        /// <summary>
        /// Set only on failure paths and never cleared, so after a successful call it still holds
        /// the code from an earlier failure.
        /// </summary>
        private int m_LastError;
        
        /// <summary>
        /// External Win32 Calls from ADVAPI32.DLL
        /// </summary>
        [DllImport("advapi32.dll",CharSet=System.Runtime.InteropServices.CharSet.Ansi)]
        public static extern IntPtr OpenSCManager(string lpMachineName, string lpSCDB, int scParameter);

        [DllImport("Advapi32.dll", EntryPoint="CreateService")]
        public static extern IntPtr CreateService(IntPtr SC_HANDLE, string lpSvcName, string lpDisplayName, int dwDesiredAccess, int dwServiceType, int dwStartType, int dwErrorControl, string lpPathName, string lpLoadOrderGroup, int lpdwTagId, string lpDependencies, string lpServiceStartName, string lpPassword);

        [DllImport("advapi32.dll")]
        public static extern void CloseServiceHandle(IntPtr SCHANDLE);

        [DllImport("advapi32.dll")]
        public static extern int StartService(IntPtr SVHANDLE, int dwNumServiceArgs, string lpServiceArgVectors);

        [DllImport("advapi32.dll", SetLastError=true)]
        public static extern IntPtr OpenService(IntPtr SCHANDLE, string lpSvcName, int dwNumServiceArgs);

        [DllImport("advapi32.dll")]
        public static extern int DeleteService(IntPtr SVHANDLE);

        [DllImport("kernel32.dll")]
        public static extern int GetLastError();


        // private definitions
        private string m_BinaryPath = string.Empty;
        private string m_SrvName = string.Empty;
        private string m_Srv1DispName = string.Empty;
       /// <summary>
       /// constructor
       /// </summary>
        public SLS_ServiceCtlMgr()
        {
            
        }

        public int GetLastWinError
        {
            get { return this.m_LastError; }
        }
        /// <summary>
        /// Install windows service using the specified paramenters. After the service is installed you must
        /// start the service by using the net start command.
        /// </summary>
        /// <param name="svcPath">Service Binary path</param>
        /// <param name="svcName">Service Name</param>
        /// <param name="svcDispName">Services Process Display Name</param>
        /// <returns>true if the service was created</returns>
        /// 
        public bool InstallService(	string svcPath,	string svcName, string svcDispName)
		{
			bool ret=true;
			try
			{
				// Null machine and database names select the local machine and its active services
				// database; only the create-service right is requested.
				IntPtr sc_handle = OpenSCManager(null,null,SC_MANAGER_CREATE_SERVICE);
                if (sc_handle.ToInt32() != 0)
                {
                     IntPtr sv_handle = CreateService(sc_handle,svcName,svcDispName,SERVICE_ALL_ACCESS,SERVICE_WIN32_OWN_PROCESS, SERVICE_AUTO_START,
                        SERVICE_ERROR_NORMAL,svcPath,null,0,null,null,null);
					// The error code is read before the manager handle is closed, so the close
					// call cannot replace it.
					if (sv_handle.ToInt32() == 0)
					{
						m_LastError = GetLastError();
						CloseServiceHandle(sc_handle);						
						ret=false;
					}
					else
					{
						// The new service handle is only closed, not started; starting the service
						// is left to the caller.
						CloseServiceHandle(sv_handle);
						CloseServiceHandle(sc_handle);						
					}					
				}
				else
				{
                    m_LastError = GetLastError();
					ret=false;
				}
			}
			catch(SystemException ex)
			{
                // The error is recorded and the exception rethrown, so callers see the exception
                // rather than a false return.
                m_LastError = GetLastError();
				ret=false;
				throw ex;
			}			

			return ret;
		}
        /// <summary>
        /// Same steps as the three-argument overload, but the caller chooses the start type and the
        /// account. A null logon and password make CreateService use the LocalSystem account, as
        /// the other overload always does.
        /// </summary>
        public bool InstallService(string svcPath, string svcName, string svcDispName, int startType, string logon, string pwd)
        {
            bool ret = true;
            try
            {
                IntPtr sc_handle = OpenSCManager(null, null, SC_MANAGER_CREATE_SERVICE);
                if (sc_handle.ToInt32() != 0)
                {
                    IntPtr sv_handle = CreateService(sc_handle, svcName, svcDispName, SERVICE_ALL_ACCESS, SERVICE_WIN32_OWN_PROCESS,startType,
                       SERVICE_ERROR_NORMAL, svcPath, null, 0, null, logon, pwd);
                    if (sv_handle.ToInt32() == 0)
                    {
                        m_LastError = GetLastError();
                        CloseServiceHandle(sc_handle);
                        ret = false;
                    }
                    else
                    {
                        CloseServiceHandle(sv_handle);
                        CloseServiceHandle(sc_handle);
                    }
                }
                else
                {
                    m_LastError = GetLastError();
                    ret = false;
                }
            }
            catch (SystemException ex)
            {
                m_LastError = GetLastError();
                ret = false;
                throw ex;
            }

            return ret;
        }

		public	bool UninstallService(string srvName)
		{
			bool ret=true;
            // Opens the manager with GENERIC_WRITE instead of the create-service right used by
            // InstallService.
            IntPtr scman = OpenSCManager(null, null, GENERIC_WRITE);
            if (scman.ToInt32() != 0)
            {
                // The third argument carries the access mask, here DELETE, which is the only right
                // DeleteService needs.
                IntPtr sv_handle = OpenService(scman,srvName,DELETE);
                if (sv_handle.ToInt32() != 0)
                {
						// A nonzero result means the service is marked for deletion; Windows
						// removes it once it has stopped and all open handles to it are closed.
						int retVal = DeleteService(sv_handle);
						if(retVal!=0)
						{
                            CloseServiceHandle(sv_handle);
                            CloseServiceHandle(scman);
							ret=true;
						}
						else
						{
							this.m_LastError = GetLastError();
							CloseServiceHandle(sv_handle);
							CloseServiceHandle(scman);
							ret=false;
						}						
				}
				else
				{
					// Reached on any failure to open the named service; the code from OpenService
					// is stored and false returned.
					this.m_LastError = GetLastError();
					ret=false;
				}
			}
			else
			{
				// Opening the manager itself failed, for example without administrative rights, so
				// no service handle was attempted.
				this.m_LastError = GetLastError();
				ret=false;
			}
			return ret;
		}
    }
}
