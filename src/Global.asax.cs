using System;
using System.Web;
using System.Web.Routing;

namespace SpaceLaunch
{
    public class Global : HttpApplication
    {
        /// <summary>
        /// Registers the friendly URL routes once, when the site starts.
        /// </summary>
        protected void Application_Start(object sender, EventArgs e)
        {
            RouteConfig.RegisterRoutes(RouteTable.Routes);
        }
    }
}
