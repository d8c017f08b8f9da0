/*
 * Downloads logistics companies through the service once an appkey is present in the server
 * context. The form is disabled while the download runs and is re-enabled in the completion
 * callback. That callback reports success or failure from its boolean result.
 */
using CarpaServer.Other.EShop.Proxy;
using System;
using System.Windows.Controls;
using CarpaServer;
using CarpaServer.Base.Proxy;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Carpa.Collections;
using Galbenia.Windows;
using Carpa.Net;
using CarpaClient;

namespace CarpaClient.Other.EShop
{
	public class EshopConfigInitAction : PageAction<EshopConfigInitForm, EshopConfigInitServiceProxy>
	{
		public override void Initialize()
		{
			base.Initialize();
		}
		
		internal void DownloadFreight(object sender, EventArgs e)
		{
			String accessKey = ((this.ServerContext)["appkey"]).ToString();
			UIUtils.CheckError(String.IsNullOrEmpty(accessKey), "请先注册店账通!");
			Form.IsEnabled = false;
			this.Service.FreightDownload(FreightDownloadCompleted);
		}
		
		public EshopConfigInitAction(EshopConfigInitForm form)
            : base(form) {
        }

        public EshopConfigInitAction() {
        }

        protected override EshopConfigInitForm CreateForm() {
			    return GamlReader.LoadForm<EshopConfigInitForm>("Other/EShop/EshopConfigInit.gaml");
	    }

		private void FreightDownloadCompleted(bool result) {
			// Re-enabling comes before the result check, so the form unlocks on both outcomes.
			this.Form.IsEnabled = true;
			if (result) {
				MessageBox.Show("更新物流单位成功！");
			} else {
				MessageBox.Show("更新物流单位未成功！");
			}
		}
	}
}
