using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

// General Information about an assembly is controlled through the following 
// set of attributes. Change these attribute values to modify the information
// associated with an assembly.
[assembly: AssemblyTitle("TORSATRA Service Utility")]
[assembly: AssemblyDescription("Stores a service's install settings in the registry and installs or deletes the service")]
[assembly: AssemblyConfiguration("")]
// The product name is also the registry key of the settings:
// HKCU\Software\Jalvelin Health Care\TORSATRAServiceInstaller (see SLS_Registry).
[assembly: AssemblyProduct("TORSATRAServiceInstaller")]
[assembly: AssemblyCulture("")]
[assembly: InternalsVisibleTo("TORSATRA.Tests")]

// Setting ComVisible to false makes the types in this assembly not visible 
// to COM components.
[assembly: ComVisible(false)]

[assembly: AssemblyVersion("1.0.0.0")]
[assembly: AssemblyFileVersion("1.0.0.0")]
