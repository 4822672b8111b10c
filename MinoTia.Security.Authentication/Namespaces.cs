// Namespaces that the authentication files import with `using` but from which they take no type.
namespace MinoTia.Configuration { }
