/*
 * Code-behind for a page whose load handler does nothing.
 */
using System;

namespace SpaceLaunch
{
    public partial class About : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
