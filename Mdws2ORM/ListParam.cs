namespace Mdws2ORM
{
    /// <summary>
    /// The DDR lister arguments of one read: the index to walk (Index, "#" for IEN order), where to
    /// start (after From), how many entries (Number, empty for all), the prefix of the index value
    /// (Partial), the flags ("B" walks backwards), and the M screen and identifier code.
    /// </summary>
    public class ListParam
    {
        public ListParam(string from, string number, string screen, string flags, string partial, string identity, string index)
        {
            From = from;
            Number = number;
            Screen = screen;
            Flags = flags;
            Partial = partial;
            Identity = identity;
            Index = index;
        }

        public string From { get; private set; }
        public string Number { get; private set; }
        public string Screen { get; private set; }
        public string Flags { get; private set; }
        public string Partial { get; private set; }
        public string Identity { get; private set; }
        public string Index { get; private set; }
    }

    /// <summary>
    /// Builds list parameters; by default every entry in IEN order, internal values, packed lines.
    /// </summary>
    public class ListParamBuilder
    {
        private string from = string.Empty;
        private string number = string.Empty;
        private string screen = string.Empty;
        private string flags = "IP";
        private string partial = string.Empty;
        private string identity = string.Empty;
        private string index = "#";

        public ListParamBuilder From(string value)
        {
            from = value;
            return this;
        }

        public ListParamBuilder Number(string value)
        {
            number = value;
            return this;
        }

        public ListParamBuilder Screen(string value)
        {
            screen = value;
            return this;
        }

        public ListParamBuilder AppendFlags(string value)
        {
            flags += value;
            return this;
        }

        public ListParamBuilder Partial(string value)
        {
            partial = value;
            return this;
        }

        public ListParamBuilder Identity(string value)
        {
            identity = value;
            return this;
        }

        public ListParamBuilder Index(string value)
        {
            index = value;
            return this;
        }

        public ListParam Build()
        {
            return new ListParam(from, number, screen, flags, partial, identity, index);
        }
    }
}
