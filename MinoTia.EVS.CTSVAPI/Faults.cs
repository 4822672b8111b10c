/*
 * Empty serializable classes, one per fault kind. None has a member, so a caller can tell these
 * faults apart only by their type and never by any detail they carry.
 */
using System;

namespace MinoTia.EVS.CTSVAPI
{
    // The faults the terminology browser service (BrowserOperations) declares.

    [Serializable]
    public class UnexpectedError
    {
    }

    [Serializable]
    public class TimeoutError
    {
    }

    [Serializable]
    public class BadlyFormedMatchText
    {
    }

    [Serializable]
    public class UnknownLanguageCode
    {
    }

    [Serializable]
    public class UnknownMatchAlgorithm
    {
    }

    [Serializable]
    public class UnknownCodeSystem
    {
    }

    [Serializable]
    public class UnknownMimeTypeCode
    {
    }

    [Serializable]
    public class UnknownPropertyCode
    {
    }

    [Serializable]
    public class UnknownConceptCode
    {
    }

    [Serializable]
    public class UnknownRelationshipCode
    {
    }

    [Serializable]
    public class InvalidExpansionContext
    {
    }
}
