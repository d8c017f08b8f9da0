/*
 * An input dialog for price information by branch, with its mode set by the "resel" page
 * parameter. With "0" it shows the scheme controls, and on confirm it opens
 * Stype_PmPriceInfoAction with the saved data through doExecuteMdiClose. With "2" it shows a hint
 * and asks for confirmation before DoOk. Any other value calls DoOk directly.
 */
namespace CarpaClient.PriceInfo {
	using System.Windows.Controls;
    using CarpaServer.PriceInfo.Proxy;
    using Carpa.Collections;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Gaml;
    using CarpaClient.Plug;
    using System;

    public class Stype_PmPriceInfoInputAction : ReportBasePager<Stype_PmPriceInfoInputForm, Stype_PmPriceInfoInputServiceProxy> {
        public override void Initialize() {
			// A missing "type" key gives an empty inputtype rather than null.
			inputtype = base.PageParams.GetValue<string>("type", string.Empty);
            base.Initialize();
            this.Form.hintLabel.IsVisible = this.PageParams["resel"].ToString() == "2";

            this.Form.schemePanel.IsVisible = this.PageParams["resel"].ToString() == "0";
            this.Form.schemevp.IsVisible = this.PageParams["resel"].ToString() == "0";
            this.Form.defaultScheme.IsVisible = this.PageParams["resel"].ToString() == "0";
 
           
        }

		public void doConfirm(object sender, EventArgs e)
		{
			var s= Form.SaveData();
			// The default scheme is registered only in mode "0" and only when the user config
			// enables saveinput.
			if (UserConfig.saveinput && this.PageParams["resel"].ToString() == "0")
			{
				schemeEvent.DefaultSchemeRegClick(true);
			}

			if (PageParams["resel"].ToString() == "0")
			{
				// The "dr" marker is forwarded in the saved data only when the page was opened
				// with dr = "dr".
				if (PageParams.ContainsKey("dr")&&PageParams.GetValue<string>("dr")=="dr")
				{
					s["dr"] = "dr";
				}
                new ActionFormEvent().doExecuteMdiClose(ObjectFactory.Create<PageAction>(typeof(CarpaClient.PriceInfo.Stype_PmPriceInfoAction)), s, Form);
				
			}
			else
			{
				if (this.PageParams["resel"].ToString() == "2")
				{
					MessageBoxConfirm.ConfirmOk("确定要将当前的物价信息复制给所选的分支机构吗？", () => { Form.DoOk(); });
				}
				else
				{
					Form.DoOk();
				}
			}

		}

		public void doinit(object sender, EventArgs e) {
			((EditControl)Form.Stype).Value = "";
			Form.Stype.Text = "";
		}

		public Stype_PmPriceInfoInputAction(Stype_PmPriceInfoInputForm form) : base(form) { }
        public Stype_PmPriceInfoInputAction() { }
        protected override Stype_PmPriceInfoInputForm CreateForm() { return GamlReader.LoadForm<Stype_PmPriceInfoInputForm>(@"PriceInfo/Stype_PmPriceInfoInput.gaml"); }
        private void deg() {
			this.Form.DoOk();
        }
    }
}
