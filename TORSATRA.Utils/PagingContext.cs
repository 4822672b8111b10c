namespace TORSATRA.Utils
{
    /// <summary>The paging options of a log query.</summary>
    public class PagingContext
    {
    }
}
