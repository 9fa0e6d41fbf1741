// Stand-in for Microsoft.AspNet.FriendlyUrls, which no reachable registry serves: only the members
// that SpaceLaunch calls, written from those calls.
using System.Web;
using System.Web.Compilation;
using System.Web.Hosting;
using System.Web.Routing;
using System.Web.UI;
using Microsoft.AspNet.FriendlyUrls.Resolvers;

namespace Microsoft.AspNet.FriendlyUrls
{
    public enum RedirectMode
    {
        Off
    }

    public class FriendlyUrlSettings
    {
        public RedirectMode AutoRedirectMode { get; set; }
    }

    public static class FriendlyUrlsRouteCollectionExtensions
    {
        /// <summary>
        /// Registers the switch-view route, then one route that serves each page both at its .aspx
        /// path, left as it is, and at the same path without the extension.
        /// </summary>
        public static void EnableFriendlyUrls(this RouteCollection routes, FriendlyUrlSettings settings)
        {
            routes.Add(WebFormsFriendlyUrlResolver.SwitchViewRouteName,
                new Route("__FriendlyUrls_SwitchView/{view}/{force}", new SwitchViewHandler()));
            routes.RouteExistingFiles = true;
            routes.Add(new PageRoute());
        }
    }

    /// <summary>
    /// Serves a page, in the mobile view inside its master's .Mobile.Master twin where that exists.
    /// </summary>
    internal class PageRoute : RouteBase, IRouteHandler
    {
        public override RouteData GetRouteData(HttpContextBase httpContext)
        {
            string path = httpContext.Request.AppRelativeCurrentExecutionFilePath;
            if (!path.EndsWith(".aspx"))
                path += ".aspx";
            if (!HostingEnvironment.VirtualPathProvider.FileExists(path))
                return null;
            RouteData data = new RouteData(this, this);
            data.DataTokens["page"] = path;
            return data;
        }

        public override VirtualPathData GetVirtualPath(RequestContext requestContext, RouteValueDictionary values)
        {
            return null;
        }

        public IHttpHandler GetHttpHandler(RequestContext requestContext)
        {
            Page page = (Page)BuildManager.CreateInstanceFromVirtualPath((string)requestContext.RouteData.DataTokens["page"], typeof(Page));
            if (WebFormsFriendlyUrlResolver.IsMobileView(requestContext.HttpContext))
                page.PreInit += delegate
                {
                    string mobileMaster = page.MasterPageFile?.Replace(".Master", ".Mobile.Master");
                    if (mobileMaster != null && HostingEnvironment.VirtualPathProvider.FileExists(mobileMaster))
                        page.MasterPageFile = mobileMaster;
                };
            return page;
        }
    }

    /// <summary>
    /// Records the chosen view for the visitor and returns to the page named by ReturnUrl.
    /// </summary>
    internal class SwitchViewHandler : IRouteHandler, IHttpHandler
    {
        private string view;

        public bool IsReusable => false;

        public IHttpHandler GetHttpHandler(RequestContext requestContext)
        {
            return new SwitchViewHandler { view = (string)requestContext.RouteData.Values["view"] };
        }

        public void ProcessRequest(HttpContext context)
        {
            context.Response.Cookies.Add(new HttpCookie(WebFormsFriendlyUrlResolver.ViewCookieName, view));
            context.Response.Redirect(context.Request.QueryString["ReturnUrl"]);
        }
    }
}

namespace Microsoft.AspNet.FriendlyUrls.Resolvers
{
    public static class WebFormsFriendlyUrlResolver
    {
        public const string SwitchViewRouteName = "AspNet.FriendlyUrls.SwitchView";
        internal const string ViewCookieName = "AspNet.FriendlyUrls.View";

        /// <summary>
        /// The view recorded by the switch-view route, else whether the browser is a mobile one; Mono's
        /// browser definitions miss current phones, so a user agent holding "Mobi" counts too.
        /// </summary>
        public static bool IsMobileView(HttpContextBase httpContext)
        {
            HttpCookie recorded = httpContext.Request.Cookies[ViewCookieName];
            if (recorded != null)
                return recorded.Value == "Mobile";
            return httpContext.Request.Browser.IsMobileDevice || (httpContext.Request.UserAgent ?? "").Contains("Mobi");
        }
    }
}
