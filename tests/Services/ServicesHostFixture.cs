using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.ServiceModel;
using System.Threading;
using System.Threading.Tasks;
using System.Web;
using System.Web.SessionState;
using Xunit;

namespace TORSATRA.Tests.Services
{
    /// <summary>The stand-in hosts, started once in this process for every test that calls them.</summary>
    public sealed class ServicesHostFixture : IDisposable
    {
        private readonly List<ServiceHost> hosts;

        public ServicesHostFixture()
        {
            // Under Mono each host keeps pool threads blocked while it listens, and the pool grows
            // by one thread each half second only. A higher minimum takes effect once the pool has
            // run work for a while, so it is made to run some before the hosts open; else calls
            // (and the timers of other tests) wait seconds for a thread.
            ThreadPool.SetMinThreads(64, 64);
            var warmUp = Stopwatch.StartNew();
            while (warmUp.ElapsedMilliseconds < 500)
                Parallel.For(0, 64, i => Thread.Sleep(1));
            hosts = ServicesHost.Program.Start(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data"));
        }

        public void Dispose()
        {
            hosts.ForEach(h => h.Close());
        }
    }

    [CollectionDefinition("Services host")]
    public class ServicesHostCollection : ICollectionFixture<ServicesHostFixture>
    {
    }

    /// <summary>
    /// A web request with a session, as ASP.NET gives one: the application is hosted at "/" in the
    /// test folder, whose web.config (the tests' App.config) is then the configuration.
    /// </summary>
    public sealed class WebRequest : IDisposable
    {
        public WebRequest(string sessionId)
        {
            AppDomain.CurrentDomain.SetData(".:!MonoAspNetHostedApp!:.", "yes");
            AppDomain.CurrentDomain.SetData(".appVPath", "/");
            AppDomain.CurrentDomain.SetData(".appPath", AppDomain.CurrentDomain.BaseDirectory);
            var context = new HttpContext(new HttpRequest("", "http://localhost/", ""), new HttpResponse(new StringWriter()));
            SessionStateUtility.AddHttpSessionStateToContext(context, new HttpSessionStateContainer(sessionId, new SessionStateItemCollection(),
                new HttpStaticObjectsCollection(), 20, true, HttpCookieMode.UseCookies, SessionStateMode.InProc, false));
            HttpContext.Current = context;
        }

        public void Dispose()
        {
            HttpContext.Current = null;
        }
    }
}
