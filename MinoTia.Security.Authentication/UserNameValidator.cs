/*
 * Checks a user name and password against Windows accounts for a WCF user-name validator. The name
 * is translated to a security identifier and back to its canonical account name, and then passed
 * with the password to a Windows logon. Any failure ends in a fault that carries one message for
 * both an unknown name and a wrong password.
 */
using System;
using System.Runtime.InteropServices;
using System.ServiceModel;
using System.Security.Principal;
using System.IdentityModel.Selectors;
using System.Diagnostics;

using MinoTia.Configuration;

using System.DirectoryServices.AccountManagement;

namespace MinoTia.Security.Authentication
{
	public class UserNameValidator : UserNamePasswordValidator
	{
        [DllImport( "advapi32.dll", SetLastError = true, CharSet = CharSet.Unicode )]
        private static extern bool LogonUser( string lpszUsername, string lpszDomain, string lpszPassword, int dwLogonType, int dwLogonProvider, out IntPtr phToken );

        [DllImport( "kernel32.dll", SetLastError = true )]
        private static extern bool CloseHandle( IntPtr hObject );
        public override void Validate( string userName, string password )
        {
            Trace.Write( "Login attempt: " + userName );

            NTAccount oNT = new NTAccount( userName );
            bool bValid = false;
            try
            {
                SecurityIdentifier oSID = (SecurityIdentifier) oNT.Translate( typeof( SecurityIdentifier ) );
                // A value such as DOMAIN\bob splits into domain and user, and a name with no
                // backslash gets "." as its domain below.
                string[] aParts = ( (NTAccount) oSID.Translate( typeof( NTAccount ) ) ).Value.Split( '\\' );
                IntPtr hToken;
                bValid = LogonUser( aParts[aParts.Length - 1], aParts.Length > 1 ? aParts[0] : ".", password, 3, 0, out hToken );
                // The token only proves that the logon worked, so it is closed at once.
                if ( bValid )
                    CloseHandle( hToken );
                Trace.WriteLine( bValid ? " ...OK" : " ...Failed (wrong password)" );
            }
            catch
            {
                // User name not found in directory
                Trace.WriteLine( " ...Failed (unknown user)" );
                // Every exception from the try block ends here, so a failure during translation
                // gives the same message as a wrong password.
                throw new FaultException( "Unknown user name or wrong password." );
            }
            if ( !bValid )
                throw new FaultException( "Unknown user name or wrong password." );
        }
    }
}
