namespace CarpaServer.UFO
{
    public partial class StetupReport
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
