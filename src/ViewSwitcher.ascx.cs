/*
 * Works out whether the request is in mobile or desktop view and exposes both view names and a
 * link to the other view through protected properties. If the friendly-URL switch-view route is
 * not registered, the control hides itself instead. Otherwise the link carries the current raw URL
 * as a return address.
 */
using Microsoft.AspNet.FriendlyUrls.Resolvers;
using System;
using System.Web;
using System.Web.Routing;

namespace SpaceLaunch
{
    public partial class ViewSwitcher : System.Web.UI.UserControl
    {
        protected string CurrentView { get; private set; }
        protected string AlternateView { get; private set; }
        protected string SwitchUrl { get; private set; }

        protected void Page_Load(object sender, EventArgs e)
        {
            bool isMobileView = WebFormsFriendlyUrlResolver.IsMobileView(new HttpContextWrapper(Context));

            CurrentView = isMobileView ? "Mobile" : "Desktop";
            AlternateView = isMobileView ? "Desktop" : "Mobile";

            string switchUrlRouteName = WebFormsFriendlyUrlResolver.SwitchViewRouteName;
            RouteBase switchUrlRoute = RouteTable.Routes[switchUrlRouteName];

            if (switchUrlRoute == null)
            {
                Visible = false;
                return;
            }

            string switchUrl = GetRouteUrl(switchUrlRouteName, new { view = AlternateView, force = true });
            // The raw URL is encoded so that its own query string survives as a single ReturnUrl
            // value.
            switchUrl = switchUrl + "?ReturnUrl=" + HttpUtility.UrlEncode(Request.RawUrl);
            SwitchUrl = switchUrl;
        }
    }
}
