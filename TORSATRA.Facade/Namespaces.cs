// Namespaces that the facade's files import with `using` but from which they take no type.
namespace TORSATRA.Facade.Middle { }
