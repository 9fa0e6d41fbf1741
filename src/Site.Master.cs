/*
 * Code-behind for the main master page; its load handler does nothing.
 */
using System;

namespace SpaceLaunch
{
    public partial class SiteMaster : System.Web.UI.MasterPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
