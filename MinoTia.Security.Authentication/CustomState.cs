namespace MinoTia.Security.Authentication
{
    /// <summary>The evaluation state AuthorizationPolicy keeps between passes.</summary>
    public class CustomState
    {
        public bool ClaimsAdded { get; set; }
    }
}
