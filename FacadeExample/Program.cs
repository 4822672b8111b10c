using System;
using System.IO;
using System.Web;
using System.Web.SessionState;
using TORSATRA.Authentication;
using TORSATRA.Facade;

/// <summary>
/// Does the web application's part for the facade: a request with a session, as ASP.NET gives
/// one; then signs in and calls the facade. Run it with the stand-in services host running.
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        // The application is hosted at "/" in this folder, as ASP.NET hosts a web application.
        AppDomain.CurrentDomain.SetData(".:!MonoAspNetHostedApp!:.", "yes");
        AppDomain.CurrentDomain.SetData(".appVPath", "/");
        AppDomain.CurrentDomain.SetData(".appPath", AppDomain.CurrentDomain.BaseDirectory);
        var context = new HttpContext(new HttpRequest("", "http://localhost/", ""), new HttpResponse(new StringWriter()));
        SessionStateUtility.AddHttpSessionStateToContext(context, new HttpSessionStateContainer(Guid.NewGuid().ToString("N"),
            new SessionStateItemCollection(), new HttpStaticObjectsCollection(), 20, true, HttpCookieMode.UseCookies, SessionStateMode.InProc, false));
        HttpContext.Current = context;

        var userName = args.Length > 0 ? args[0] : @"TORSATRA\jdoe";
        var password = args.Length > 1 ? args[1] : "Spring-2024";
        if (!new TorsatraMembershipProvider().ValidateUser(userName, password))
        {
            Console.WriteLine("Sign-in refused");
            return;
        }
        var user = FacadeManager.UserInterface.GetProfile();
        Console.WriteLine("Signed in: {0} (id {1}), domain {2}, site user {3}, facility {4}",
            user.UserName, user.Id.extension, user.Domain, user.SiteUser.code, user.Facility == null ? null : user.Facility.Name);
        foreach (var facility in FacadeManager.EntityInterface.GetFacilities())
            Console.WriteLine("{0}: read {1}, write {2}", facility.Name,
                FacadeManager.UserInterface.CheckTORSATRAReadPermission(user, facility.Id),
                FacadeManager.UserInterface.CheckTORSATRAWritePermission(user, facility.Id));
    }
}
