// Namespaces that the VistA integration's files import with `using` but from which they take no type.
namespace Tracing { }
namespace TORSATRA.VistaIntegration.Common.Util { }
namespace TORSATRA.ServicesWrapper.Configuration { }
