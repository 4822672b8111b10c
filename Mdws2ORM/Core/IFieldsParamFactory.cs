namespace Mdws2ORM.Core
{
    public interface IFieldsParamFactory
    {
        /// <summary>The DDR lister field list argument of these field numbers.</summary>
        string MakeListFieldsParam(string[] fields);
    }
}
