/*
 * Shows the import download page by loading DownLoad.aspx, with a query string built from
 * PageParams, into a borderless 300 by 240 frame control.
 */
namespace CarpaClient.ImportOCX
{
    using Carpa.Collections;
    using Galbenia.Common;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Gaml;
    using CarpaServer.ImportOCX.Proxy;

    public class DownLoadAction : PageAction<DownLoadForm, DownLoadServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            string newUrl;
            string newversion = string.Empty;
            if (this.PageParams.ContainsKey("newversion"))
            {
                newversion = this.PageParams["newversion"].ToString();
            }
            // Example: version=1 and newversion=2 give
            // "~/ImportService/DownLoad.aspx?version=1&newversion=2". Without version the URL is
            // "...?newversion=2", and without newversion that value is empty. Values are inserted
            // as they are, with no escaping.
            if (this.PageParams.ContainsKey("version") && this.PageParams.ContainsKey("newversion"))
            {
                newUrl = string.Format("~/ImportService/DownLoad.aspx?version=" + this.PageParams["version"].ToString() + "&newversion=" + newversion);

            }
            else
                newUrl = string.Format("~/ImportService/DownLoad.aspx?newversion=" + newversion);
            this.Form.downLoad.IsShowFrameBorder = false;
            this.Form.downLoad.Width = 300.0;
            this.Form.downLoad.Height = 240.0;
            this.Form.downLoad.Url = newUrl;
        }

        public DownLoadAction(DownLoadForm form) : base(form)
        {
        }

        public DownLoadAction()
        {
        }

        protected override DownLoadForm CreateForm()
        {
            return GamlReader.LoadForm<DownLoadForm>("ImportOCX/DownLoad.gaml");
        }

    }
}
