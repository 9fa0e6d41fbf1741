namespace SpaceLaunch
{
    public partial class MainDisplay
    {
        protected global::System.Web.UI.Timer Timer1;

        protected global::System.Web.UI.UpdatePanel UpdatePanel1;

        protected global::System.Web.UI.HtmlControls.HtmlImage rocketImg1;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl rocketName1;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl rocketTimer1;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl rocketStart1;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl rocketLocation1;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl rocketMission1;

        protected global::System.Web.UI.HtmlControls.HtmlImage rocketImg2;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl rocketName2;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl rocketTimer2;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl rocketStart2;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl rocketLocation2;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl rocketMission2;

        protected global::System.Web.UI.HtmlControls.HtmlImage rocketImg3;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl rocketName3;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl rocketTimer3;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl rocketStart3;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl rocketLocation3;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl rocketMission3;

        protected global::System.Web.UI.HtmlControls.HtmlImage rocketImg4;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl rocketName4;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl rocketTimer4;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl rocketStart4;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl rocketLocation4;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl rocketMission4;

        protected global::System.Web.UI.HtmlControls.HtmlImage rocketImg5;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl rocketName5;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl rocketTimer5;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl rocketStart5;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl rocketLocation5;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl rocketMission5;
    }
}
