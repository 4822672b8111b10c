namespace Mdws2ORM.Core
{
    /// <summary>What a DDR lister read returns: the file, its field list argument and the field names, in reply order.</summary>
    public class QueryParam
    {
        public QueryParam(string file, string listFields, string[] flags)
        {
            File = file;
            FieldParam = listFields;
            Fields = flags;
        }

        public string File { get; private set; }
        public string FieldParam { get; private set; }
        public string[] Fields { get; private set; }
    }
}
