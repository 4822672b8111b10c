namespace Mdws2ORM.Core.Builders
{
    /// <summary>Field numbers separated by ";", as the DDR lister takes them.</summary>
    public class FieldsParamFactory : IFieldsParamFactory
    {
        public string MakeListFieldsParam(string[] fields)
        {
            return string.Join(";", fields);
        }
    }
}
