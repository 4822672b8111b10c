using Mdws2ORM.Core.Builders;
using Mdws2ORM.Maps.SingleMaps.Containers;

namespace Mdws2ORM.Maps.SingleMaps
{
    /// <summary>Maps for reading one field of a file's entries, without an entity class.</summary>
    public static class SingleMapFactory
    {
        /// <param name="file">The file number.</param>
        /// <param name="globalRoot">The M global root of the file, e.g. "OR(100,"; the DDR lister needs only the file number.</param>
        /// <param name="field">The field read into the container.</param>
        public static BaseEntityMap<Container<string>> MakeStringEntityMap(string file, string globalRoot, string field)
        {
            IEntityMap map = new StringEntityMap(file, field);
            map.Initialize(new FieldsParamFactory());
            return (StringEntityMap)map;
        }

        private class StringEntityMap : BaseEntityMap<Container<string>>
        {
            public StringEntityMap(string file, string field)
                : base(file, () => new Container<string>())
            {
                Field(field, (e, v) => e.Item = v);
            }
        }
    }
}
