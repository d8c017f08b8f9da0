/*
 * Offers a download of the security-key driver installer from a dialog page: the form is loaded
 * from a GAML layout, and the download handler hands a fixed server path under ~/setup/ to a
 * save-file dialog.
 */
using System;
using System.Windows;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;

namespace CarpaClient.DoubleCheck
{
	public class SecurityKeyDriverDownloadAction: PageAction<SecurityKeyDriverDownloadForm, CarpaServer.DoubleCheck.Proxy.SecurityKeyDriverDownloadServiceProxy>
	{  
		public override void Initialize()
		{
			base.Initialize();
		}
		
		public void doDownLoad(object sender,EventArgs e)
		{
			string file = "~/setup/任我行安全钥匙控件.exe";
			XWSaveFileDialog saveFileDialog = new XWSaveFileDialog();
			// The dialog is given a newly built Form as its owner rather than this page's own
			// form.
			saveFileDialog.SaveFile(new Form(),file);
		
		}
		
		public SecurityKeyDriverDownloadAction(SecurityKeyDriverDownloadForm form) : base(form) { }
		public SecurityKeyDriverDownloadAction() { }
		
		protected override SecurityKeyDriverDownloadForm CreateForm()
		{
			return Galbenia.Windows.Gaml.GamlReader.LoadForm<SecurityKeyDriverDownloadForm>("DoubleCheck/SecurityKeyDriverDownload.gaml");
		}
	}
}
