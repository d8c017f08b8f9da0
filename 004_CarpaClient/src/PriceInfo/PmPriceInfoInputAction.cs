namespace CarpaClient.PriceInfo
{
    using System;
    using Carpa.Collections;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Gaml;
    using CarpaClient.Plug;
    using CarpaServer.PriceInfo.Proxy;

    /// <summary>
    /// 物价管理 - 条件输入: as the branch price input (Stype_PmPriceInfoInputAction). Opened by the
    /// LIMIT_PRICE_MANAGE_INFO menu (resel "0") it opens the price list (PmPriceInfoAction) with the
    /// conditions and closes; opened for a reselection (another resel) it only closes with Ok.
    /// </summary>
    public class PmPriceInfoInputAction : ReportBasePager<PmPriceInfoInputForm, PmPriceInfoInputServiceProxy>
    {
        public override void Initialize()
        {
            inputtype = PageParams.GetValue<string>("type", string.Empty);
            base.Initialize();
            string resel = PageParams.GetValue<string>("resel", "0");
            Form.schemePanel.IsVisible = resel == "0";
            Form.schemevp.IsVisible = resel == "0";
            Form.defaultScheme.IsVisible = resel == "0";
        }

        public void doConfirm(object sender, EventArgs e)
        {
            IHashObject data = Form.SaveData();
            string resel = PageParams.GetValue<string>("resel", "0");
            if (UserConfig.saveinput && resel == "0")
                schemeEvent.DefaultSchemeRegClick(true);
            if (resel == "0")
                new ActionFormEvent().doExecuteMdiClose(ObjectFactory.Create<PageAction>(typeof(PmPriceInfoAction)), data, Form);
            else
                Form.DoOk();
        }

        public PmPriceInfoInputAction(PmPriceInfoInputForm form) : base(form) { }

        public PmPriceInfoInputAction() { }

        protected override PmPriceInfoInputForm CreateForm()
        {
            return GamlReader.LoadForm<PmPriceInfoInputForm>("PriceInfo/PmPriceInfoInput.gaml");
        }
    }
}
