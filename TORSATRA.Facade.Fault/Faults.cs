using System;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace TORSATRA.Facade.Fault
{
    /// <summary>A bed manager record that the caller asked for does not exist.</summary>
    public class BedManagerFault : FaultException
    {
        public BedManagerFault(string message)
            : base(message)
        {
        }
    }

    /// <summary>A configuration entry is missing or already exists.</summary>
    public class ConfigurationFault : FaultException
    {
        public ConfigurationFault(string message)
            : base(message)
        {
        }
    }

    /// <summary>No user is signed in to the current session.</summary>
    public class UserProfileEmptyException : Exception
    {
        public UserProfileEmptyException()
            : base("No user is signed in to the session.")
        {
        }
    }

    /// <summary>Fault detail with a message for the user.</summary>
    [DataContract]
    public class GenericException
    {
        [DataMember]
        public string FriendlyMessage { get; set; }
    }
}
