namespace MinoTia.EVS.CTSMAPI
{
    /// <summary>How a search's match text is compared.</summary>
    public enum MatchAlgorithm
    {
        /// <summary>The text occurs anywhere in the value, ignoring case.</summary>
        isContainedIn
    }

    /// <summary>The part of a concept a search's match text is compared with.</summary>
    public enum MatchProperty
    {
        code
    }
}
