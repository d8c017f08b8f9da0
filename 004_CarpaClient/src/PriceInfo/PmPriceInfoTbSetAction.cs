/*
 * Backs a small settings page. The confirm handler saves the form's data through the service, and
 * the page finishes with DoOk only after the save callback fires and its success message is
 * closed.
 */
using System;
using Carpa.Collections;
using CommonAttribute;
using Galbenia.Windows.Controls;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;

namespace CarpaClient.PriceInfo {
	public class PmPriceInfoTbSetAction : PageAction<CarpaClient.PriceInfo.PmPriceInfoTbSetForm, CarpaServer.PriceInfo.Proxy.PmPriceInfoTbSetServiceProxy> {
        public PmPriceInfoTbSetAction(CarpaClient.PriceInfo.PmPriceInfoTbSetForm form) : base(form) {
        }
        public PmPriceInfoTbSetAction() {
        }
        protected override CarpaClient.PriceInfo.PmPriceInfoTbSetForm CreateForm() {
            return GamlReader.LoadForm<CarpaClient.PriceInfo.PmPriceInfoTbSetForm>("PriceInfo/PmPriceInfoTbSet.gaml");
        }
        public override void Initialize() {
            base.Initialize();
        }
        public void doConfirm(object sender, EventArgs e)
        {
            IHashObject data = Form.SaveData();
            Service.ShowWaiting(Form, "请稍候...");
            // The callback's int result is not inspected here. Closing the message box calls DoOk,
            // which completes the page.
            Service.SaveData(data, delegate(int r)
            {
                Galbenia.Windows.Common.MessageBox.Show("保存数据成功！", delegate()
                {
                    Form.DoOk();
                });
            });
        }
	}
}
