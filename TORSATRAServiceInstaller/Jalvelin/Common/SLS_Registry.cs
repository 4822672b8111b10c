using System;
using System.Collections;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Runtime.InteropServices;
using System.Security.AccessControl;
using System.Security.Principal;

namespace Jalvelin.Common
{
	/// <summary>
	/// In SLSRegistry class, we use key name as the registry sub key.
	/// a sub key to a register is a node in the registry, which a value
	/// is assigned to. A registry hive is a whole registry structure,
	/// which is a combination of registry sub key nodes. The hive is
	/// HKEY_CURRENT_USER unless another hive is passed to the constructor.
	/// All registry setting work is done within that hive.
	/// </summary>
	public class SLS_Registry
	{
        /// <summary>
        /// This is the the SLS base register key where we store all the setting
        /// SLS software need, relative to the hive in use.
        /// </summary>
        public const string SLS_BASE_KEY = @"Software\Jalvelin Health Care"; 

        private const string CURRENT_USER_PRINTER_PORTS_KEY = @"SOFTWARE\Microsoft\Windows NT\CurrentVersion\PrinterPorts";
		private const int MAX_VALUE_NAME_LENGTH = 512;
		private const int MAX_VALUE_LENGTH = 2048;

		private RegistryKey	m_RegHive		= null;
		private RegistryKey	m_CurrKey		= null;
		private string		m_sRemComputerName		= @"";

		/// <summary>
		/// These settings are shared by every instance. A global RemoteComputerName is used only
		/// while RemoteComputerNameSet is true.
		/// </summary>
		private static bool m_bGlobalRemoteComputerNameSet = false;
		private static string m_sGlobalRemoteComputerName = @"";
		private static string m_sApplicationName = Application.ProductName.ToString();
		private static string m_sLastExceptionString = @"";

		public static string ApplicationName
		{
			get
			{
				return m_sApplicationName;
			}
			set
			{
				m_sApplicationName = value;
			}
		}

		public static string RemoteComputerName
		{
			get
			{
				return m_sGlobalRemoteComputerName;
			}
			set
			{
				m_sGlobalRemoteComputerName = value; 
			}
		}

		public static bool RemoteComputerNameSet
		{
			get
			{
				return m_bGlobalRemoteComputerNameSet;
			}
			set 
			{
				m_bGlobalRemoteComputerNameSet = value;
			}
		}

		public static string BuildApplicationSubKeyString()
		{
            return (String.Format("{0}\\{1}", SLS_BASE_KEY, Application.ProductName.ToString())); 
		}
		
		/// <summary>
		/// An empty CompanyName also overwrites the static ApplicationName. ("", "App") gives
		/// "Software\Jalvelin Health Care\App", and ("Co", "App") gives "Software\Co\App".
		/// </summary>
		public static string BuildApplicationSubKeyString(string CompanyName, string AppName)
		{
			if (CompanyName == "")
			{
				ApplicationName = AppName;
				return (String.Format("{0}\\{1}", SLS_BASE_KEY, ApplicationName));
			}
			return (String.Format(@"Software\{0}\{1}", CompanyName, AppName));
		}
		
		public static string BuildApplicationSubKeyString(string CompanyName)
		{				
			return (String.Format(@"Software\{0}\{1}", CompanyName, Application.ProductName.ToString()));
		}
		
		public static string GetLastExceptionString
		{
			get
			{
				return m_sLastExceptionString;
			}
		}
				

		// constructor
		// here we specifiy the sub key that we are going to use in the registry hive
		// registry hive is the registry configuration table that composes all setting nodes (sub keys)
		// we use current user hive in this case, which is what a desktop application like SLS would use
		public SLS_Registry(string subKey)
		{
            string myKey = subKey;

			m_RegHive = Registry.CurrentUser;
			m_CurrKey = m_RegHive.OpenSubKey(myKey, true);

			// If the key can be neither opened nor created, m_CurrKey stays null, and later value
			// calls will throw.
			if ((m_CurrKey == null) && _createSubKey(myKey))
			{
				m_CurrKey = m_RegHive.OpenSubKey(myKey, true);			
			}
		} 

        public SLS_Registry(string subKey, Microsoft.Win32.RegistryKey hive)
        {
            string myKey = subKey;

            m_RegHive = hive; 

            m_CurrKey = m_RegHive.OpenSubKey(myKey, true);

            if ((m_CurrKey == null) && _createSubKey(myKey))
            {
                m_CurrKey = m_RegHive.OpenSubKey(myKey, true);
            }
        }
        
        public SLS_Registry(string subKey, RegistryKey hive, string remoteComputer)
		{
            string myKey = subKey; 

			m_RegHive = hive;

			// A name is prefixed with \\ unless it already contains \\ somewhere, so "SRV01"
			// becomes "\\SRV01". An empty name falls back to the global name, and a null name
			// throws.
			if(remoteComputer.Length > 0)
			{
				string hiveString = remoteComputer;
				if(-1 == hiveString.IndexOf(@"\\"))
				{
					m_sRemComputerName = String.Format(@"\\{0}", remoteComputer);
				}
				else
				{
					m_sRemComputerName = remoteComputer;
				}
				
			}
			else if(m_bGlobalRemoteComputerNameSet)
			{
				m_sRemComputerName = m_sGlobalRemoteComputerName;
			}

			m_CurrKey = m_RegHive.OpenSubKey(myKey, true);

			if ((m_CurrKey == null) && _createSubKey(myKey))
			{
				m_CurrKey = m_RegHive.OpenSubKey(myKey, true);			
			}
		} 
		
		// all this function does is to create a new subkey node in the registry,
		// under the hive this instance uses, and check that it can be opened.
		private bool _createSubKey(string subKey)
		{
			bool ret = true;
			
			RegistryKey creKey = null;

			try
			{
				// The returned key is not used. Reopening the key read-only confirms that it
				// exists.
				m_RegHive.CreateSubKey(subKey); // create sub key node

				// open the key to verify it exists
				creKey = m_RegHive.OpenSubKey(subKey);
				if (creKey == null)
				{
					ret = false;
				}
				else
				{
					// relase 
					creKey.Close();
				}
			}
			catch (Exception ex)
			{
				// The exception is swallowed, and the finally block turns any failure into false.
				m_sLastExceptionString = ex.Message;
			}
			finally
			{				
				if(creKey == null)
				{
					ret = false;
				}
			}
			
			return ret;
		}
		
		private bool _CheckSetValueSuccess(string setting, object settingValue)
		{
			bool ret = true;
			// the stored value is read back; a type mismatch does not change the result
			Type objType = settingValue.GetType();
			Object setTypeTemplet = m_CurrKey.GetValue(setting);
			bool sameType = (objType == setTypeTemplet.GetType());
			return ret;
		}
		
		/// <summary>
		/// The path is relative to the hive, not the current key. With open true, a missing key is
		/// created and becomes the writable current key.
		/// </summary>
		public bool SubKeyExists(string subKey, bool open)
		{
			bool ret = false;

			RegistryKey myKey = m_RegHive.OpenSubKey(subKey);
			if (myKey == null)
			{
				if (open == true)
				{
					// create the subkey
					_createSubKey(subKey);
					myKey = m_RegHive.OpenSubKey(subKey); // try it again

					if (myKey != null)
					{
						myKey.Close(); // release 
						m_CurrKey = m_RegHive.OpenSubKey(subKey, true);
						ret = true;
					}
				}

			}
			else
			{
				myKey.Close();

				if (open == true)
				{
					m_CurrKey = m_RegHive.OpenSubKey(subKey, true);
				}

				ret = true;
			}

			return ret;
		}

        public int GetSubKeyCountFromCurrentSubKey()
		{
			// -1 means a security or disposed-key failure, and the message is kept in
			// GetLastExceptionString.
			int count = -1;
			try
			{
				count = m_CurrKey.SubKeyCount; 
			}
			catch(System.Security.SecurityException ex)
			{
				m_sLastExceptionString = ex.Message;
			}
			catch(ObjectDisposedException ex)
			{
				m_sLastExceptionString = ex.Message;
			}
				
			return count;
		}
		
		public int GetValueCountFromCurrentSubKey()
		{
			return m_CurrKey.ValueCount;
		}

		/// <summary>
		/// This is relative to the current key, leaves m_CurrKey unchanged and does not record the
		/// exception message.
		/// </summary>
		public bool CreateNewSubKeyNode(string subKey)
		{
			bool ret = true;
			
			RegistryKey creKey = null;

			try
			{
				m_CurrKey.CreateSubKey(subKey); // create sub key node

				creKey = m_CurrKey.OpenSubKey(subKey);
				if (creKey == null)
				{
					ret = false;
				}
				else
				{
					creKey.Close();
				}
			}
			catch (Exception ex)
			{
				string temp = ex.Message;
			}
			finally
			{				
				if(creKey == null)
				{
					ret = false;
				}
			}
			
			return ret;
		}
		public bool ChangeCurrentSubKey(string subKey)
		{
			return SubKeyExists(subKey, true);
		}
				
		public bool SetStringValue(string setting, string settingValue)
		{
			bool ret=false;

			// if input is null string, create a default stirng ("")
			if (settingValue == null) 
			{
				settingValue = "";
			}

			m_CurrKey.SetValue(setting, settingValue);

			if (_CheckSetValueSuccess(setting, settingValue))
			{
				ret = true;
			}

			return ret;
		}
		
		public bool SetDWORDValue(string setting, UInt32 settingValue)
		{
			bool ret=false;
			// convert UInt32 to Int32
			Int32 int32Value = (Int32)settingValue;
		
			m_CurrKey.SetValue(setting, int32Value);
			ret = _CheckSetValueSuccess(setting, int32Value);
		
			return ret;
		}
		
		public bool SetBinaryValue(string setting, byte[] nnData)
		{
			bool	ret = false;
			
			m_CurrKey.SetValue(setting, nnData);
			ret = _CheckSetValueSuccess(setting, nnData);
					
			return ret;
		}

		public string GetStringValue(string setting)
		{
			string retString = "";
			if (SettingExists(setting))
			{
				retString = m_CurrKey.GetValue(setting).ToString();
			}
			return retString;
		}

		public UInt32 GetDWORDValue(string setting)
		{
			// A missing setting returns 0, which cannot be told apart from a stored 0.
			UInt32 retDWORD = 0;
			string temp = "";

			if (SettingExists(setting))
			{
				temp = m_CurrKey.GetValue(setting).ToString();
				// temp is in Int32, we need to convert it to UInt32
				if(temp.Length > 0)
				{
					// This reverses the stored form: "-1" parses to -1 and casts back to
					// 4294967295. A value that is not an integer throws FormatException.
					retDWORD = (UInt32)Int32.Parse(temp);
				}
				
			}
			return retDWORD;
		}
		
		public byte[] GetBinaryValue(string setting)
		{
			object rawData = null;
			if (SettingExists(setting))
			{
				rawData = m_CurrKey.GetValue(setting);
			}
			// A missing setting returns null. A value that is not binary makes this cast throw.
			return (byte[])rawData;
		}

		public bool DeleteSubKeyTree(string subKey)
		{
			bool ret = true;

			// This is relative to the hive, not the current key. A missing key is not an error.
			m_RegHive.DeleteSubKeyTree(subKey, false);

			return ret;
		}
		
		public bool DeleteSubKey(string subKey)
		{
			bool ret = true;

			// A missing key is not an error, but a key that has children throws.
			m_CurrKey.DeleteSubKey(subKey, false);

			return ret;
		}

		public bool DeleteSetting(string setting)
		{
			bool ret = true;

			m_CurrKey.DeleteValue(setting, false);
			
			return ret;
		}
		
		public Type GetValueType(string setting)
		{
			object rawData = null;

			// rawData is null for a missing setting, so GetType throws.
			rawData = m_CurrKey.GetValue(setting);
			
			return rawData.GetType();
		}
		
		public int GetChildSubKeys(ref ArrayList subKeyList)
		{
			// This stays -1 when there are no subkeys. Names are appended, and the list is never
			// cleared.
			int subKeyCount = -1;

			foreach (string tempKeyName in m_CurrKey.GetSubKeyNames())
			{
				try
				{
					subKeyList.Add(tempKeyName);

					if (subKeyCount < 0)
					{
						subKeyCount = m_CurrKey.SubKeyCount; 
					}
				}
				catch(System.Security.SecurityException ex)
				{
                    m_sLastExceptionString = ex.Message; 
				}
				catch(ObjectDisposedException ex)
				{
					m_sLastExceptionString = ex.Message;

				}
			}
			return subKeyCount;
		}

		public int GetValuesList(ref ArrayList valueList)
		{
			int valueCount = -1;

			foreach (string tempValueName in m_CurrKey.GetValueNames())
			{
				try
				{
					valueList.Add(tempValueName); 

					if (valueCount < 0)
					{
						valueCount = m_CurrKey.ValueCount; 
					}
				}
				catch(System.Security.SecurityException ex)
				{
					m_sLastExceptionString = ex.Message;
				}
				catch(ObjectDisposedException ex)
				{
					m_sLastExceptionString = ex.Message;

				}
			}
			return valueCount;
		}

		public bool SettingExists(string setting)
		{
			bool ret = false;

			// The comparison is ordinal and case-sensitive.
			foreach (string tempValueName in m_CurrKey.GetValueNames())
			{
				try
				{
					if (setting == tempValueName)
					{
						ret = true;						
						break;
					}
				}
				catch(System.Security.SecurityException ex)
				{
					m_sLastExceptionString = ex.Message;
				}
				catch(ObjectDisposedException ex)
				{
					m_sLastExceptionString = ex.Message;
				}
			}
			return ret;
		}
		
		public string GetSLSBaseKey()
		{
			return (SLS_BASE_KEY);
		}
			
		public string GetCurrentSubKeyString()
		{
			string subKey		= null;
			string subKeyName	= null;

			subKey		= m_CurrKey.Name;
			
			// This is the first backslash, not the last, so only the hive name is stripped. For
			// example, "HKEY_CURRENT_USER\Software\X" gives "Software\X".
			int lastSlashIndex	= subKey.IndexOf(@"\");
			
			subKeyName = subKey.Substring(lastSlashIndex+1);

			return subKeyName.ToString();
		}

    }
}
