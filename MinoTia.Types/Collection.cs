namespace MinoTia.Types {
    using System.Xml.Serialization;


    /// <summary>
    /// A collection of objects of type T.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.CollectionDataContractAttribute(Namespace="urn:hl7-org:v3")]
    public class Collection<T> : System.Collections.Generic.List<T> {}
}
