// Namespaces that files import with `using` but from which they take no type.
namespace Mdws2ORM.Entities { }
namespace Mdws2ORM.Maps.MultipleMaps { }
