using TORSATRA.VistaIntegration.Data;

namespace Mdws2ORM.Maps
{
    /// <summary>Maps the IEN and the name (field .01) of a file's entries.</summary>
    public class NamedEntityMap<T> : BaseEntityMap<T> where T : NamedEntity, new()
    {
        public NamedEntityMap(string file)
            : base(file, () => new T())
        {
            Ien((e, v) => e.IEN = v);
            Field(".01", (e, v) => e.Name = v);
        }
    }
}
