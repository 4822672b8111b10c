// Stand-in for the authentication service: checks a user name and password against the accounts
// of data/Authentication.xml, issues a token holding the account's SID and remembers which web
// session (the HTTP_SESSION_ID_HTTP_HEADER of the call) the token was issued to, so that the
// policy administration stand-in knows the user of a session.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Xml.Serialization;
using MinoTia.Security.Authentication;

namespace ServicesHost
{
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
    public class AuthenticationService : IAuthenticationService
    {
        private static readonly ConcurrentDictionary<string, string> sidsBySession = new ConcurrentDictionary<string, string>();
        private readonly List<Account> accounts;

        public AuthenticationService(string dataFolder)
        {
            using (var file = File.OpenRead(Path.Combine(dataFolder, "Authentication.xml")))
                accounts = (List<Account>)new XmlSerializer(typeof(List<Account>), new XmlRootAttribute("Accounts")).Deserialize(file);
        }

        public IssuedLogin Login(string userName, string password)
        {
            Account account = accounts.FirstOrDefault(a => a.Matches(userName));
            if (account == null || account.Password != password)
                throw new FaultException<string>("Unknown user name or wrong password.", "Unknown user name or wrong password.");

            string sessionId = IncomingSessionId();
            if (!string.IsNullOrEmpty(sessionId))
                sidsBySession[sessionId] = account.Sid;
            string fullName = account.Domain + "\\" + account.UserName;
            return new IssuedLogin
            {
                FullUserName = fullName,
                Token = string.Format("<IssuedToken xmlns=\"urn:minotia:security:token\"><Attribute Name=\"UserName\">{0}</Attribute><Attribute Name=\"UserSID\">{1}</Attribute></IssuedToken>",
                    SecurityElement.Escape(fullName), SecurityElement.Escape(account.Sid)),
                ValidFrom = DateTime.UtcNow,
                ValidTo = DateTime.UtcNow.AddHours(8)
            };
        }

        /// <summary>The SID of the account signed in to the web session, or null.</summary>
        public static string SidOfSession(string sessionId)
        {
            string sid;
            return sessionId != null && sidsBySession.TryGetValue(sessionId, out sid) ? sid : null;
        }

        /// <summary>The web session id the current call carries, or null.</summary>
        public static string IncomingSessionId()
        {
            object property;
            if (!OperationContext.Current.IncomingMessageProperties.TryGetValue(HttpRequestMessageProperty.Name, out property))
                return null;
            return ((HttpRequestMessageProperty)property).Headers["HTTP_SESSION_ID_HTTP_HEADER"];
        }

        public class Account
        {
            [XmlAttribute]
            public string UserName { get; set; }

            [XmlAttribute]
            public string Domain { get; set; }

            [XmlAttribute]
            public string Password { get; set; }

            [XmlAttribute]
            public string Sid { get; set; }

            /// <summary>A name given with or without the domain ("DOMAIN\name").</summary>
            public bool Matches(string name)
            {
                return string.Equals(name, UserName, StringComparison.InvariantCultureIgnoreCase)
                    || string.Equals(name, Domain + "\\" + UserName, StringComparison.InvariantCultureIgnoreCase);
            }
        }
    }
}
