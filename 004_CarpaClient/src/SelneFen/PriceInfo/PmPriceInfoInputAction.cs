namespace CarpaClient.PriceInfo {
    using System;
    using CarpaServer.PriceInfo.Proxy;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Gaml;
    using CarpaClient.Plug;

    /// <summary>
    /// Entry dialog for the price-limit criteria (menu LIMIT_PRICE_MANAGE_INFO), the head-office
    /// twin of Stype_PmPriceInfoInputAction: with "resel" "0" it opens the price list
    /// (PmPriceInfoAction) with the entered criteria, otherwise it just confirms the form.
    /// </summary>
    public class PmPriceInfoInputAction : ReportBasePager<PmPriceInfoInputForm, PmPriceInfoInputServiceProxy> {
        public override void Initialize() {
            inputtype = base.PageParams.GetValue<string>("type", string.Empty);
            base.Initialize();
            this.Form.schemePanel.IsVisible = this.PageParams["resel"].ToString() == "0";
            this.Form.schemevp.IsVisible = this.PageParams["resel"].ToString() == "0";
            this.Form.defaultScheme.IsVisible = this.PageParams["resel"].ToString() == "0";
        }

        public void doConfirm(object sender, EventArgs e) {
            var s = Form.SaveData();
            if (UserConfig.saveinput && this.PageParams["resel"].ToString() == "0") {
                schemeEvent.DefaultSchemeRegClick(true);
            }
            if (PageParams["resel"].ToString() == "0") {
                new ActionFormEvent().doExecuteMdiClose(ObjectFactory.Create<PageAction>(typeof(PmPriceInfoAction)), s, Form);
            }
            else {
                Form.DoOk();
            }
        }

        public PmPriceInfoInputAction(PmPriceInfoInputForm form) : base(form) { }
        public PmPriceInfoInputAction() { }
        protected override PmPriceInfoInputForm CreateForm() { return GamlReader.LoadForm<PmPriceInfoInputForm>(@"PriceInfo/PmPriceInfoInput.gaml"); }
    }
}
