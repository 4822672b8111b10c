using System;
using System.Collections.Generic;
using System.IO;
using System.ServiceModel;
using Xunit;

namespace TORSATRA.Tests
{
    /// <summary>Starts the stand-in services once for the test classes of the "Hosts" collection.</summary>
    public class HostsFixture : IDisposable
    {
        private readonly List<ServiceHost> hosts = ServicesHost.Program.Start(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data"));

        public void Dispose()
        {
            hosts.ForEach(h => h.Close());
        }
    }

    [CollectionDefinition("Hosts")]
    public class HostsCollection : ICollectionFixture<HostsFixture>
    {
    }
}
