/*
 * Declares the client-side WCF service contract for a SOAP service with thirteen request-reply
 * operations. Each operation is bound to a fixed SOAP action and reply action, and lists the typed
 * faults the service may return in place of a result. A channel or client built on this interface
 * turns each method call into one request message and blocks until the reply or a fault arrives.
 * ConceptId values link the operations: the two concept-code lookups return arrays of them, and
 * the complete-concept, designation, property and expansion lookups each take one as their first
 * argument. The interface holds no state and imposes no call order of its own.
 */
namespace TORSATRA.ServicesWrapper.Proxy.EVS.VAPI
{
    /// <summary>
    /// ConfigurationName decouples the contract name used in configuration from the CLR name. An
    /// endpoint element must name the contract "MinoTia.EVS.CTSVAPI.BrowserOperations" even though
    /// the interface lives under TORSATRA, and WCF throws when the client is created if no endpoint
    /// matches. Namespace sets the XML namespace of the message bodies, so it must agree with the
    /// service. The data and fault types come from MinoTia.EVS.CTSVAPI and are written with
    /// global:: so they resolve from the root namespace, whatever the enclosing namespace is.
    /// </summary>
    [global::System.ServiceModel.ServiceContractAttribute(Namespace = "urn://hl7.org/CTSVAPI", ConfigurationName = "MinoTia.EVS.CTSVAPI.BrowserOperations")]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public interface BrowserOperations
    {
        
        /// <summary>
        /// Takes no arguments and returns the string array carried in the reply element named
        /// getSupportedMatchAlgorithmsReturn. That name, the Action and the ReplyAction must all
        /// match what the service uses. Only UnexpectedError is declared, so a fault with any other
        /// detail reaches the caller as a plain FaultException rather than a typed one. Like the
        /// other fault actions here, this Action is split into two literals. The compiler joins
        /// them into one constant, so the joined text is what must match the service.
        /// </summary>
        [global::System.ServiceModel.OperationContractAttribute(Action = "urn://hl7.org/CTSVAPI/BrowserOperations/getSupportedMatchAlgorithms", ReplyAction = "urn://hl7.org/CTSVAPI/BrowserOperations/getSupportedMatchAlgorithmsResponse")]
        [global::System.ServiceModel.FaultContractAttribute(typeof(global::MinoTia.EVS.CTSVAPI.UnexpectedError), Action = "urn://hl7.org/CTSVAPI/BrowserOperations/getSupportedMatchAlgorithmsUnexpectedErrorFault" +
            "", Name = "UnexpectedError")]
        [return: global::System.ServiceModel.MessageParameterAttribute(Name = "getSupportedMatchAlgorithmsReturn")]
        string[] getSupportedMatchAlgorithms();
        
        /// <summary>
        /// The parameters carry no MessageParameter attribute, so WCF uses their names, in0 and
        /// in1, as the request element names. Renaming either one changes the message the service
        /// receives, and the two ints are easy to swap because nothing else tells them apart. This
        /// is the first operation that declares TimeoutError, which a caller catches as
        /// FaultException of TimeoutError. A client-side send timeout still surfaces as
        /// System.TimeoutException from the channel.
        /// </summary>
        [global::System.ServiceModel.OperationContractAttribute(Action = "urn://hl7.org/CTSVAPI/BrowserOperations/getSupportedCodeSystems", ReplyAction = "urn://hl7.org/CTSVAPI/BrowserOperations/getSupportedCodeSystemsResponse")]
        [global::System.ServiceModel.FaultContractAttribute(typeof(global::MinoTia.EVS.CTSVAPI.TimeoutError), Action = "urn://hl7.org/CTSVAPI/BrowserOperations/getSupportedCodeSystemsTimeoutErrorFault" +
            "", Name = "TimeoutError")]
        [global::System.ServiceModel.FaultContractAttribute(typeof(global::MinoTia.EVS.CTSVAPI.UnexpectedError), Action = "urn://hl7.org/CTSVAPI/BrowserOperations/getSupportedCodeSystemsUnexpectedErrorFaul" +
            "t", Name = "UnexpectedError")]
        [return: global::System.ServiceModel.MessageParameterAttribute(Name = "getSupportedCodeSystemsReturn")]
        global::MinoTia.EVS.CTSVAPI.CodeSystemIdAndVersions[] getSupportedCodeSystems(int in0, int in1);

        /// <summary>
        /// Sends four strings, a bool and two ints, named in0 to in6 on the wire in this order. Any
        /// change to the order or the types breaks the message without a compile error at existing
        /// call sites that pass matching types. Each returned ConceptId can be passed straight to
        /// lookupCompleteCodedConcept, lookupDesignations, lookupProperties or lookupCodeExpansion.
        /// The six declared faults have distinct detail types, so the order of the catch blocks
        /// among them does not matter.
        /// </summary>
        [global::System.ServiceModel.OperationContractAttribute(Action = "urn://hl7.org/CTSVAPI/BrowserOperations/lookupConceptCodesByDesignation", ReplyAction = "urn://hl7.org/CTSVAPI/BrowserOperations/lookupConceptCodesByDesignationResponse")]
        [global::System.ServiceModel.FaultContractAttribute(typeof(global::MinoTia.EVS.CTSVAPI.TimeoutError), Action = "urn://hl7.org/CTSVAPI/BrowserOperations/lookupConceptCodesByDesignationTimeoutErrorFaul" +
            "t", Name = "TimeoutError")]
        [global::System.ServiceModel.FaultContractAttribute(typeof(global::MinoTia.EVS.CTSVAPI.BadlyFormedMatchText), Action = "urn://hl7.org/CTSVAPI/BrowserOperations/lookupConceptCodesByDesignationBadlyForme" +
            "dMatchTextFault", Name = "BadlyFormedMatchText")]
        [global::System.ServiceModel.FaultContractAttribute(typeof(global::MinoTia.EVS.CTSVAPI.UnknownLanguageCode), Action = "urn://hl7.org/CTSVAPI/BrowserOperations/lookupConceptCodesByDesignationUnknownLanguage" +
            "CodeFault", Name = "UnknownLanguageCode")]
        [global::System.ServiceModel.FaultContractAttribute(typeof(global::MinoTia.EVS.CTSVAPI.UnknownMatchAlgorithm), Action = "urn://hl7.org/CTSVAPI/BrowserOperations/lookupConceptCodesByDesignationUnknownMatchAlgorithmFault", Name = "UnknownMatchAlgorithm")]
        [global::System.ServiceModel.FaultContractAttribute(typeof(global::MinoTia.EVS.CTSVAPI.UnknownCodeSystem), Action = "urn://hl7.org/CTSVAPI/BrowserOperations/lookupConceptCodesByDesignationUnknownCodeSystemFault" +
            "", Name = "UnknownCodeSystem")]
        [global::System.ServiceModel.FaultContractAttribute(typeof(global::MinoTia.EVS.CTSVAPI.UnexpectedError), Action = "urn://hl7.org/CTSVAPI/BrowserOperations/lookupConceptCodesByDesignationUnexpectedErrorFaul" +
            "t", Name = "UnexpectedError")]
        [return: global::System.ServiceModel.MessageParameterAttribute(Name = "lookupConceptCodesByDesignationReturn")]
        global::MinoTia.EVS.CTSVAPI.ConceptId[] lookupConceptCodesByDesignation(string in0, string in1, string in2, string in3, bool in4, int in5, int in6);
        
        /// <summary>
        /// Takes nine parameters, including the string arrays in5 and in6, which are serialized as
        /// repeated child elements. Its eight declared faults are the most of any operation, a
        /// total it shares only with lookupProperties. It adds UnknownMimeTypeCode and
        /// UnknownPropertyCode to the faults of lookupConceptCodesByDesignation. Like that
        /// operation, it returns ConceptId values that feed the per-concept lookups.
        /// </summary>
        [global::System.ServiceModel.OperationContractAttribute(Action = "urn://hl7.org/CTSVAPI/BrowserOperations/lookupConceptCodesByProperty", ReplyAction = "urn://hl7.org/CTSVAPI/BrowserOperations/lookupConceptCodesByPropertyResponse")]
        [global::System.ServiceModel.FaultContractAttribute(typeof(global::MinoTia.EVS.CTSVAPI.TimeoutError), Action = "urn://hl7.org/CTSVAPI/BrowserOperations/lookupConceptCodesByPropertyTimeoutErrorFault" +
            "", Name = "TimeoutError")]
        [global::System.ServiceModel.FaultContractAttribute(typeof(global::MinoTia.EVS.CTSVAPI.BadlyFormedMatchText), Action = "urn://hl7.org/CTSVAPI/BrowserOperations/lookupConceptCodesByPropertyBadlyFormed" +
            "MatchTextFault", Name = "BadlyFormedMatchText")]
        [global::System.ServiceModel.FaultContractAttribute(typeof(global::MinoTia.EVS.CTSVAPI.UnknownMimeTypeCode), Action = "urn://hl7.org/CTSVAPI/BrowserOperations/lookupConceptCodesByPropertyUnknownMimeTypeC" +
            "odeFault", Name = "UnknownMimeTypeCode")]
        [global::System.ServiceModel.FaultContractAttribute(typeof(global::MinoTia.EVS.CTSVAPI.UnknownLanguageCode), Action = "urn://hl7.org/CTSVAPI/BrowserOperations/lookupConceptCodesByPropertyUnknownLanguageCode" +
            "Fault", Name = "UnknownLanguageCode")]
        [global::System.ServiceModel.FaultContractAttribute(typeof(global::MinoTia.EVS.CTSVAPI.UnknownMatchAlgorithm), Action = "urn://hl7.org/CTSVAPI/BrowserOperations/lookupConceptCodesByPropertyUnknownMatchAl" +
            "gorithmFault", Name = "UnknownMatchAlgorithm")]
        [global::System.ServiceModel.FaultContractAttribute(typeof(global::MinoTia.EVS.CTSVAPI.UnknownPropertyCode), Action = "urn://hl7.org/CTSVAPI/BrowserOperations/lookupConceptCodesByPropertyUnknownPropertyCode" +
            "Fault", Name = "UnknownPropertyCode")]
        [global::System.ServiceModel.FaultContractAttribute(typeof(global::MinoTia.EVS.CTSVAPI.UnknownCodeSystem), Action = "urn://hl7.org/CTSVAPI/BrowserOperations/lookupConceptCodesByPropertyUnknownCodeSystemFa" +
            "ult", Name = "UnknownCodeSystem")]
        [global::System.ServiceModel.FaultContractAttribute(typeof(global::MinoTia.EVS.CTSVAPI.UnexpectedError), Action = "urn://hl7.org/CTSVAPI/BrowserOperations/lookupConceptCodesByPropertyUnexpectedErrorFaul" +
            "t", Name = "UnexpectedError")]
        [return: global::System.ServiceModel.MessageParameterAttribute(Name = "lookupConceptCodesByPropertyReturn")]
        global::MinoTia.EVS.CTSVAPI.ConceptId[] lookupConceptCodesByProperty(string in0, string in1, string in2, string in3, bool in4, string[] in5, string[] in6, int in7, int in8);
        
        /// <summary>
        /// Takes a single ConceptId and returns one CompleteCodedConceptDescription rather than an
        /// array. Only three faults are declared, and TimeoutError is not among them. A timeout
        /// fault sent by the service for this call would therefore reach the caller untyped.
        /// </summary>
        [global::System.ServiceModel.OperationContractAttribute(Action = "urn://hl7.org/CTSVAPI/BrowserOperations/lookupCompleteCodedConcept", ReplyAction = "urn://hl7.org/CTSVAPI/BrowserOperations/lookupCompleteCodedConceptResponse")]
        [global::System.ServiceModel.FaultContractAttribute(typeof(global::MinoTia.EVS.CTSVAPI.UnknownConceptCode), Action = "urn://hl7.org/CTSVAPI/BrowserOperations/lookupCompleteCodedConceptUnknownConceptCodeFau" +
            "lt", Name = "UnknownConceptCode")]
        [global::System.ServiceModel.FaultContractAttribute(typeof(global::MinoTia.EVS.CTSVAPI.UnknownCodeSystem), Action = "urn://hl7.org/CTSVAPI/BrowserOperations/lookupCompleteCodedConceptUnknownCodeSystemFault" +
            "", Name = "UnknownCodeSystem")]
        [global::System.ServiceModel.FaultContractAttribute(typeof(global::MinoTia.EVS.CTSVAPI.UnexpectedError), Action = "urn://hl7.org/CTSVAPI/BrowserOperations/lookupCompleteCodedConceptUnexpectedErrorFault" +
            "", Name = "UnexpectedError")]
        [return: global::System.ServiceModel.MessageParameterAttribute(Name = "lookupCompleteCodedConceptReturn")]
        global::MinoTia.EVS.CTSVAPI.CompleteCodedConceptDescription lookupCompleteCodedConcept(global::MinoTia.EVS.CTSVAPI.ConceptId in0);
        
        /// <summary>
        /// Takes a ConceptId followed by three strings, in1 to in3, and returns an array of
        /// ConceptDesignation. It declares the match-text and match-algorithm faults that the two
        /// code lookups also declare, but not TimeoutError. UnknownConceptCode is declared here as
        /// well, for the ConceptId passed in.
        /// </summary>
        [global::System.ServiceModel.OperationContractAttribute(Action = "urn://hl7.org/CTSVAPI/BrowserOperations/lookupDesignations", ReplyAction = "urn://hl7.org/CTSVAPI/BrowserOperations/lookupDesignationsResponse")]
        [global::System.ServiceModel.FaultContractAttribute(typeof(global::MinoTia.EVS.CTSVAPI.UnexpectedError), Action = "urn://hl7.org/CTSVAPI/BrowserOperations/lookupDesignationsUnexpectedErrorFault", Name = "UnexpectedError")]
        [global::System.ServiceModel.FaultContractAttribute(typeof(global::MinoTia.EVS.CTSVAPI.BadlyFormedMatchText), Action = "urn://hl7.org/CTSVAPI/BrowserOperations/lookupDesignationsBadlyFormedMatchTextFaul" +
            "t", Name = "BadlyFormedMatchText")]
        [global::System.ServiceModel.FaultContractAttribute(typeof(global::MinoTia.EVS.CTSVAPI.UnknownMatchAlgorithm), Action = "urn://hl7.org/CTSVAPI/BrowserOperations/lookupDesignationsUnknownMatchAlgorithmFa" +
            "ult", Name = "UnknownMatchAlgorithm")]
        [global::System.ServiceModel.FaultContractAttribute(typeof(global::MinoTia.EVS.CTSVAPI.UnknownConceptCode), Action = "urn://hl7.org/CTSVAPI/BrowserOperations/lookupDesignationsUnknownConceptCodeFault", Name = "UnknownConceptCode")]
        [global::System.ServiceModel.FaultContractAttribute(typeof(global::MinoTia.EVS.CTSVAPI.UnknownCodeSystem), Action = "urn://hl7.org/CTSVAPI/BrowserOperations/lookupDesignationsUnknownCodeSystemFault", Name = "UnknownCodeSystem")]
        [global::System.ServiceModel.FaultContractAttribute(typeof(global::MinoTia.EVS.CTSVAPI.UnknownLanguageCode), Action = "urn://hl7.org/CTSVAPI/BrowserOperations/lookupDesignationsUnknownLanguageCodeFaul" +
            "t", Name = "UnknownLanguageCode")]
        [return: global::System.ServiceModel.MessageParameterAttribute(Name = "lookupDesignationsReturn")]
        global::MinoTia.EVS.CTSVAPI.ConceptDesignation[] lookupDesignations(global::MinoTia.EVS.CTSVAPI.ConceptId in0, string in1, string in2, string in3);
        
        /// <summary>
        /// Takes a ConceptId, the string array in1, three strings and a second string array, in5.
        /// Because the two arrays and the three strings have the same element type, swapped
        /// arguments compile silently. Its eight faults are the set declared by
        /// lookupConceptCodesByProperty, with TimeoutError replaced by UnknownConceptCode.
        /// </summary>
        [global::System.ServiceModel.OperationContractAttribute(Action = "urn://hl7.org/CTSVAPI/BrowserOperations/lookupProperties", ReplyAction = "urn://hl7.org/CTSVAPI/BrowserOperations/lookupPropertiesResponse")]
        [global::System.ServiceModel.FaultContractAttribute(typeof(global::MinoTia.EVS.CTSVAPI.UnknownPropertyCode), Action = "urn://hl7.org/CTSVAPI/BrowserOperations/lookupPropertiesUnknownPropertyCodeFault" +
            "", Name = "UnknownPropertyCode")]
        [global::System.ServiceModel.FaultContractAttribute(typeof(global::MinoTia.EVS.CTSVAPI.UnknownLanguageCode), Action = "urn://hl7.org/CTSVAPI/BrowserOperations/lookupPropertiesUnknownLanguageCodeFaul" +
            "t", Name = "UnknownLanguageCode")]
        [global::System.ServiceModel.FaultContractAttribute(typeof(global::MinoTia.EVS.CTSVAPI.UnknownMatchAlgorithm), Action = "urn://hl7.org/CTSVAPI/BrowserOperations/lookupPropertiesUnknownMatchAlgorithmFa" +
            "ult", Name = "UnknownMatchAlgorithm")]
        [global::System.ServiceModel.FaultContractAttribute(typeof(global::MinoTia.EVS.CTSVAPI.UnknownConceptCode), Action = "urn://hl7.org/CTSVAPI/BrowserOperations/lookupPropertiesUnknownConceptCodeFault", Name = "UnknownConceptCode")]
        [global::System.ServiceModel.FaultContractAttribute(typeof(global::MinoTia.EVS.CTSVAPI.UnknownCodeSystem), Action = "urn://hl7.org/CTSVAPI/BrowserOperations/lookupPropertiesUnknownCodeSystemFault", Name = "UnknownCodeSystem")]
        [global::System.ServiceModel.FaultContractAttribute(typeof(global::MinoTia.EVS.CTSVAPI.UnexpectedError), Action = "urn://hl7.org/CTSVAPI/BrowserOperations/lookupPropertiesUnexpectedErrorFault", Name = "UnexpectedError")]
        [global::System.ServiceModel.FaultContractAttribute(typeof(global::MinoTia.EVS.CTSVAPI.BadlyFormedMatchText), Action = "urn://hl7.org/CTSVAPI/BrowserOperations/lookupPropertiesBadlyFormedMatchTextFault" +
            "", Name = "BadlyFormedMatchText")]
        [global::System.ServiceModel.FaultContractAttribute(typeof(global::MinoTia.EVS.CTSVAPI.UnknownMimeTypeCode), Action = "urn://hl7.org/CTSVAPI/BrowserOperations/lookupPropertiesUnknownMimeTypeCodeFaul" +
            "t", Name = "UnknownMimeTypeCode")]
        [return: global::System.ServiceModel.MessageParameterAttribute(Name = "lookupPropertiesReturn")]
        global::MinoTia.EVS.CTSVAPI.ConceptProperty[] lookupProperties(global::MinoTia.EVS.CTSVAPI.ConceptId in0, string[] in1, string in2, string in3, string in4, string[] in5);
        
        /// <summary>
        /// Takes a ConceptId, a string, two adjacent bools (in2 and in3), a string and two ints,
        /// and returns an array of RelatedCode. The adjacent bools and the trailing ints can each
        /// be swapped without any compile error. This is the only operation that declares
        /// UnknownRelationshipCode.
        /// </summary>
        [global::System.ServiceModel.OperationContractAttribute(Action = "urn://hl7.org/CTSVAPI/BrowserOperations/lookupCodeExpansion", ReplyAction = "urn://hl7.org/CTSVAPI/BrowserOperations/lookupCodeExpansionResponse")]
        [global::System.ServiceModel.FaultContractAttribute(typeof(global::MinoTia.EVS.CTSVAPI.UnknownRelationshipCode), Action = "urn://hl7.org/CTSVAPI/BrowserOperations/lookupCodeExpansionUnknownRelationshipCo" +
            "deFault", Name = "UnknownRelationshipCode")]
        [global::System.ServiceModel.FaultContractAttribute(typeof(global::MinoTia.EVS.CTSVAPI.TimeoutError), Action = "urn://hl7.org/CTSVAPI/BrowserOperations/lookupCodeExpansionTimeoutErrorFault", Name = "TimeoutError")]
        [global::System.ServiceModel.FaultContractAttribute(typeof(global::MinoTia.EVS.CTSVAPI.UnknownCodeSystem), Action = "urn://hl7.org/CTSVAPI/BrowserOperations/lookupCodeExpansionUnknownCodeSystemFault" +
            "", Name = "UnknownCodeSystem")]
        [global::System.ServiceModel.FaultContractAttribute(typeof(global::MinoTia.EVS.CTSVAPI.UnknownLanguageCode), Action = "urn://hl7.org/CTSVAPI/BrowserOperations/lookupCodeExpansionUnknownLanguageCodeFau" +
            "lt", Name = "UnknownLanguageCode")]
        [global::System.ServiceModel.FaultContractAttribute(typeof(global::MinoTia.EVS.CTSVAPI.UnexpectedError), Action = "urn://hl7.org/CTSVAPI/BrowserOperations/lookupCodeExpansionUnexpectedErrorFault", Name = "UnexpectedError")]
        [global::System.ServiceModel.FaultContractAttribute(typeof(global::MinoTia.EVS.CTSVAPI.UnknownConceptCode), Action = "urn://hl7.org/CTSVAPI/BrowserOperations/lookupCodeExpansionUnknownConceptCodeFaul" +
            "t", Name = "UnknownConceptCode")]
        [return: global::System.ServiceModel.MessageParameterAttribute(Name = "lookupCodeExpansionReturn")]
        global::MinoTia.EVS.CTSVAPI.RelatedCode[] lookupCodeExpansion(global::MinoTia.EVS.CTSVAPI.ConceptId in0, string in1, bool in2, bool in3, string in4, int in5, int in6);
        
        /// <summary>
        /// The byte array in0 is sent as base64 text inside the XML body, so its wire size is about
        /// four thirds of its length in bytes. The result has the same RelatedCode element type as
        /// lookupCodeExpansion, so code that handles one result can handle the other. This is the
        /// only operation that declares InvalidExpansionContext.
        /// </summary>
        [global::System.ServiceModel.OperationContractAttribute(Action = "urn://hl7.org/CTSVAPI/BrowserOperations/expandCodeExpansionContext", ReplyAction = "urn://hl7.org/CTSVAPI/BrowserOperations/expandCodeExpansionContextResponse")]
        [global::System.ServiceModel.FaultContractAttribute(typeof(global::MinoTia.EVS.CTSVAPI.UnexpectedError), Action = "urn://hl7.org/CTSVAPI/BrowserOperations/expandCodeExpansionContextUnexpectedErrorFaul" +
            "t", Name = "UnexpectedError")]
        [global::System.ServiceModel.FaultContractAttribute(typeof(global::MinoTia.EVS.CTSVAPI.InvalidExpansionContext), Action = "urn://hl7.org/CTSVAPI/BrowserOperations/expandCodeExpansionContextInvalidExpa" +
            "nsionContextFault", Name = "InvalidExpansionContext")]
        [global::System.ServiceModel.FaultContractAttribute(typeof(global::MinoTia.EVS.CTSVAPI.TimeoutError), Action = "urn://hl7.org/CTSVAPI/BrowserOperations/expandCodeExpansionContextTimeoutErrorFault", Name = "TimeoutError")]
        [return: global::System.ServiceModel.MessageParameterAttribute(Name = "expandCodeExpansionContextReturn")]
        global::MinoTia.EVS.CTSVAPI.RelatedCode[] expandCodeExpansionContext(byte[] in0);

        /// <summary>
        /// Returns a single string and takes no arguments. Like the other descriptive getters and
        /// getSupportedMatchAlgorithms, it declares only UnexpectedError as a typed fault.
        /// </summary>
        [global::System.ServiceModel.OperationContractAttribute(Action = "urn://hl7.org/CTSVAPI/BrowserOperations/getServiceName", ReplyAction = "urn://hl7.org/CTSVAPI/BrowserOperations/getServiceNameResponse")]
        [global::System.ServiceModel.FaultContractAttribute(typeof(global::MinoTia.EVS.CTSVAPI.UnexpectedError), Action = "urn://hl7.org/CTSVAPI/BrowserOperations/getServiceNameUnexpectedErrorFault", Name = "UnexpectedError")]
        [return: global::System.ServiceModel.MessageParameterAttribute(Name = "getServiceNameReturn")]
        string getServiceName();

        /// <summary>
        /// Returns the version as a plain string read from the reply element
        /// getServiceVersionReturn. The interface does not parse or check its format.
        /// </summary>
        [global::System.ServiceModel.OperationContractAttribute(Action = "urn://hl7.org/CTSVAPI/BrowserOperations/getServiceVersion", ReplyAction = "urn://hl7.org/CTSVAPI/BrowserOperations/getServiceVersionResponse")]
        [global::System.ServiceModel.FaultContractAttribute(typeof(global::MinoTia.EVS.CTSVAPI.UnexpectedError), Action = "urn://hl7.org/CTSVAPI/BrowserOperations/getServiceVersionUnexpectedErrorFault", Name = "UnexpectedError")]
        [return: global::System.ServiceModel.MessageParameterAttribute(Name = "getServiceVersionReturn")]
        string getServiceVersion();

        /// <summary>
        /// Returns a string from the reply element getServiceDescriptionReturn. Its only typed
        /// fault is UnexpectedError.
        /// </summary>
        [global::System.ServiceModel.OperationContractAttribute(Action = "urn://hl7.org/CTSVAPI/BrowserOperations/getServiceDescription", ReplyAction = "urn://hl7.org/CTSVAPI/BrowserOperations/getServiceDescriptionResponse")]
        [global::System.ServiceModel.FaultContractAttribute(typeof(global::MinoTia.EVS.CTSVAPI.UnexpectedError), Action = "urn://hl7.org/CTSVAPI/BrowserOperations/getServiceDescriptionUnexpectedErrorFault" +
            "", Name = "UnexpectedError")]
        [return: global::System.ServiceModel.MessageParameterAttribute(Name = "getServiceDescriptionReturn")]
        string getServiceDescription();
        
        /// <summary>
        /// Unlike getServiceVersion, this returns a structured CTSVersionId rather than a string.
        /// It declares only UnexpectedError, so any other fault surfaces as a plain FaultException.
        /// </summary>
        [global::System.ServiceModel.OperationContractAttribute(Action = "urn://hl7.org/CTSVAPI/BrowserOperations/getCTSVersion", ReplyAction = "urn://hl7.org/CTSVAPI/BrowserOperations/getCTSVersionResponse")]
        [global::System.ServiceModel.FaultContractAttribute(typeof(global::MinoTia.EVS.CTSVAPI.UnexpectedError), Action = "urn://hl7.org/CTSVAPI/BrowserOperations/getCTSVersionUnexpectedErrorFault", Name = "UnexpectedError")]
        [return: global::System.ServiceModel.MessageParameterAttribute(Name = "getCTSVersionReturn")]
        global::MinoTia.EVS.CTSVAPI.CTSVersionId getCTSVersion();
    }
}
