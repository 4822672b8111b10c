using System;
using System.IO;
using System.Web;
using System.Web.SessionState;

namespace TORSATRA.Tests.Services
{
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
