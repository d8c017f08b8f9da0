/*
 * Shows a notice that a print update is available: the update handler calls
 * PrintUpdateHelper.DownloadPrint with false and then closes the form, while the other handler
 * only closes it. The layout comes from a GAML file through CreateForm.
 */
using System;
using System.Windows.Controls;
using System.Windows.Browser;
using Galbenia.Windows;
using Galbenia.Windows.Gaml;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Carpa.Net;

using CarpaClient.Plug;


namespace CarpaClient.Print
{
	public class PrintUpdateMsgAction : PageAction<PrintUpdateMsgForm, CarpaServer.Print.Proxy.PrintUpdateMsgServiceProxy>
	{
		
		public override void Initialize()
		{
			base.Initialize();
		}
		

		public void doUpdatePrint(object sender, EventArgs e) {
			// The form closes as soon as the download call returns, without checking any outcome.
			PrintUpdateHelper.DownloadPrint(false);
			this.Form.Close();
		}
		
		public void doFormClose(object sender, EventArgs e) {
			this.Form.Close();
		}
		
		#region override pageaction
		
		public PrintUpdateMsgAction(PrintUpdateMsgForm form) : base(form)
		{
		}

		public PrintUpdateMsgAction()
		{
		}

		protected override PrintUpdateMsgForm CreateForm()
		{
			return GamlReader.LoadForm<PrintUpdateMsgForm>("Print/PrintUpdateMsg.gaml");
		}
		
		#endregion
	}
}
