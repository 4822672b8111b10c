using System.IdentityModel.Tokens;
using System.ServiceModel;
using System.ServiceModel.Security;
using System.Xml;
using TORSATRA.Security;
using TORSATRA.Security.DurableIssuedToken;
using TORSATRA.Utils;

namespace MinoTia.Security.Authentication
{
    /// <summary>
    /// Client of the authentication service (endpoint "Authentication"). Login sends the user name
    /// and password of ClientCredentials and caches the issued token under the current web
    /// session's id; the call carries that session id too.
    /// </summary>
    public partial class AuthenticationServiceClient : ClientBase<IAuthenticationService>, IAuthenticationService
    {
        public AuthenticationServiceClient()
            : this("Authentication")
        {
        }

        public AuthenticationServiceClient(string endpointConfigurationName)
            : base(endpointConfigurationName)
        {
            Endpoint.Behaviors.Add(new HttpSessionEndpointBehavior());
        }

        public IssuedLogin Login(string userName, string password)
        {
            return Channel.Login(userName, password);
        }

        /// <summary>
        /// Returns the full user name. Rejected credentials throw MessageSecurityException.
        /// </summary>
        public string Login()
        {
            IssuedLogin login;
            try
            {
                login = Login(ClientCredentials.UserName.UserName, ClientCredentials.UserName.Password);
            }
            catch (FaultException<string> e)
            {
                throw new MessageSecurityException(e.Detail, e);
            }

            var token = new XmlDocument();
            token.LoadXml(login.Token);
            PersistenceIssuedTokenCacheFactory.GetIssuedTokenCache().AddToken(ProxyManager.GetCurrentSessionID2(),
                new GenericXmlSecurityToken(token.DocumentElement, null, login.ValidFrom, login.ValidTo, null, null, null));
            return login.FullUserName;
        }
    }
}
