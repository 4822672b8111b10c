namespace Mdws2ORM
{
    /// <summary>The DDR lister flags of a read of one entry by its IENS.</summary>
    public class GetParam
    {
        public GetParam(string flags)
        {
            Flags = flags;
        }

        public string Flags { get; private set; }
    }

    public static class GetParamBuilder
    {
        private static readonly GetParam defaultParam = new GetParam("IP");

        /// <summary>Internal values, packed line.</summary>
        public static GetParam DefaultParam
        {
            get { return defaultParam; }
        }
    }
}
