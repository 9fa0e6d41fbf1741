namespace SpaceLaunch
{
    public partial class _Default
    {
        protected global::System.Web.UI.WebControls.Label LatLabel;

        protected global::System.Web.UI.WebControls.TextBox userLat;

        protected global::System.Web.UI.WebControls.Label LongLabel;

        protected global::System.Web.UI.WebControls.TextBox userLon;

        protected global::System.Web.UI.WebControls.Button SubmitBtn0;
    }
}
