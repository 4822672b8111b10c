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
        public override void Validate( string userName, string password )
        {
            // Write, not WriteLine, so the outcome traced below ends this line.
            Trace.Write( "Login attempt: " + userName );

            NTAccount oNT = new NTAccount( userName );
            try
            {
                // Translate throws when the name maps to no account, so reaching the next line
                // means the user name resolved.
                SecurityIdentifier oSID = (SecurityIdentifier) oNT.Translate( typeof( SecurityIdentifier ) );
                Trace.WriteLine( " ...OK" );
            }
            catch
            {
                // User name not found in directory
                Trace.WriteLine( " ...Failed (unknown user)" );
                // Any lookup error reaches the client only as this fault.
                throw new FaultException( "Unknown user name or wrong password." );
            }
        }
    }
}
