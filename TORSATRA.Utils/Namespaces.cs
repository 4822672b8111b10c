// Namespaces that files import with `using` but from which they take no type.
namespace TORSATRA.Utils.Logging { }
namespace TORSATRA.Utils.CodeGeneration { }
