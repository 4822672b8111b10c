using System.Runtime.Serialization;

namespace TORSATRA.FaultContracts
{
    /// <summary>Fault detail of a failed VistA connection or query.</summary>
    [DataContract]
    public class VistAException
    {
        [DataMember]
        public string ErrorMessage { get; set; }
    }

    /// <summary>Fault detail: the entity asked for does not exist.</summary>
    [DataContract]
    public class EntityNotFoundException
    {
        [DataMember]
        public string ErrorMessage { get; set; }
    }

    /// <summary>Fault detail: the user has no profile of its own and the default is used.</summary>
    [DataContract]
    public class DefaultConfigException
    {
        [DataMember]
        public string ErrorMessage { get; set; }
    }
}
