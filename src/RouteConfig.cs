using System.Web;
using System.Web.Routing;
using Microsoft.AspNet.FriendlyUrls;

namespace SpaceLaunch
{
    public static class RouteConfig
    {
        public static void RegisterRoutes(RouteCollection routes)
        {
            // Off leaves requests for .aspx paths as they are instead of redirecting them to the
            // extensionless form.
            var settings = new FriendlyUrlSettings();
            settings.AutoRedirectMode = RedirectMode.Off;
            // Registers extensionless routes, so MainDisplay.aspx and MainDisplay resolve
            // to the same page.
            routes.EnableFriendlyUrls(settings);
        }
    }
}
