/*
 * Sets up the help download page by sizing a borderless frame on the form and pointing it at the
 * download address, with the server's version added as a query value.
 */
using Galbenia.Windows.Controls;
using Galbenia.Windows;
using Galbenia.Windows.Gaml;

using CarpaClient.Plug;
using CarpaServer.Help.Proxy;

namespace CarpaClient.Help {
    public class DocDownloadAction : PageAction<DocDownloadForm, DocDownloadServiceProxy> {

        public override void Initialize() {
            base.Initialize();
            // The query string carries the "version" value from ServerContext.
            string url = string.Format("~/Help/DocDownload.aspx?version=" + ServerContext["version"].ToString());
            Form.downLoad.IsShowFrameBorder = false;
            Form.downLoad.Width = 300;
            Form.downLoad.Height = 150;
            Form.downLoad.Url = url;
        }

		#region  构造函数

		public DocDownloadAction(DocDownloadForm form) : base(form) {}
		
		public DocDownloadAction() {}

		protected override DocDownloadForm CreateForm() {
			return GamlReader.LoadForm<DocDownloadForm>("Help/DocDownload.gaml");
		}
		
		#endregion

    }
}
