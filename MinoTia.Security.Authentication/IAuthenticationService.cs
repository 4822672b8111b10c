using System;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace MinoTia.Security.Authentication
{
    /// <summary>
    /// Contract of the authentication service: checks a user name and password and issues the
    /// user's token. A rejected login is the declared fault, its detail the reason.
    /// </summary>
    [ServiceContract(Namespace = "urn:minotia:security:authentication")]
    public interface IAuthenticationService
    {
        [OperationContract]
        [FaultContract(typeof(string))]
        IssuedLogin Login(string userName, string password);
    }

    /// <summary>The full user name and the token issued at a login.</summary>
    [DataContract(Namespace = "urn:minotia:security:authentication")]
    public class IssuedLogin
    {
        [DataMember]
        public string FullUserName { get; set; }

        /// <summary>The token's XML; it holds an Attribute element named UserSID.</summary>
        [DataMember]
        public string Token { get; set; }

        [DataMember]
        public DateTime ValidFrom { get; set; }

        [DataMember]
        public DateTime ValidTo { get; set; }
    }
}
