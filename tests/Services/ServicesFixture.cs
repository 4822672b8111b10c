using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace TORSATRA.Tests.Services
{
    /// <summary>
    /// The stand-in services, hosted once for every test class that needs them, and the service
    /// program's start in this process (its VistA imports, Numi and whiteboard report jobs and
    /// VistA query service). They run in a
    /// host process of their own: Mono's WCF keeps thread-pool threads waiting for each service's
    /// requests, and in this process, whose pool is already running, the pool would grow to that
    /// only slowly, stalling the requests and the other tests' pool work for seconds.
    /// </summary>
    public class ServicesFixture : IDisposable
    {
        private readonly Process host;
        private readonly TORSATRAService.VistaQueryService program;

        public ServicesFixture()
        {
            var folder = AppDomain.CurrentDomain.BaseDirectory;
            host = Process.Start(new ProcessStartInfo("mono", "ServicesHost.exe \"" + Path.Combine(folder, "data") + "\"")
            {
                WorkingDirectory = folder,
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardOutput = true
            });
            // The host writes a line for each service once it is open.
            for (int i = 0; i < ServicesHost.Program.Services.Count; i++)
            {
                var line = host.StandardOutput.ReadLine();
                if (line == null || !line.Contains(" at http"))
                    throw new InvalidOperationException("The stand-in host did not start: " + line);
            }
            // The web application's configuration mode, which this process's first System.Web call
            // would otherwise fix without the client endpoints (see WebRequest).
            new WebRequest(Guid.NewGuid().ToString("N")).Dispose();
            program = TORSATRAService.Program.Start();
        }

        public void Dispose()
        {
            TORSATRAService.Program.Stop(program);
            // The host stops at the end of its input.
            host.StandardInput.Close();
            host.WaitForExit();
        }
    }

    [CollectionDefinition("Services")]
    public class ServicesCollection : ICollectionFixture<ServicesFixture>
    {
    }
}
