/*
 * Empty serializable classes named for the service's parameter and result types. Since they
 * declare no members, a value of any of them carries no data of its own.
 */
using System;

namespace MinoTia.EVS.CTSVAPI
{
    // The parameter and result types of the terminology browser service (BrowserOperations).

    [Serializable]
    public class CodeSystemIdAndVersions
    {
    }

    [Serializable]
    public class ConceptId
    {
    }

    [Serializable]
    public class CompleteCodedConceptDescription
    {
    }

    [Serializable]
    public class ConceptDesignation
    {
    }

    [Serializable]
    public class ConceptProperty
    {
    }

    [Serializable]
    public class RelatedCode
    {
    }

    [Serializable]
    public class CTSVersionId
    {
    }
}
