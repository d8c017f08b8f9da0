namespace CarpaServer.ImportService
{
    public partial class DownLoad
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.WebControls.HyperLink HyperLink1;
    }
}
