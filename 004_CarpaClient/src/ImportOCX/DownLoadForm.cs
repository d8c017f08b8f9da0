/*
 * Binds the WebBrowser control by name at initialization and subscribes to none of its events.
 */
using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls.Primitives;

namespace CarpaClient.ImportOCX
{
	public class DownLoadForm : Form
	{
		internal WebBrowser downLoad;

		#region ctor & load event

		protected override void InitializeAction()
		{
			this.downLoad = this.GetControl<WebBrowser>("downLoad");
		}
		#endregion
	}
}
