/*
 * Condition dialog for the performance distribution bill report. doBeforeSchemeDataBind makes sure
 * a loaded scheme carries mintotal and maxtotal keys. doConfirm widens blank or out-of-range
 * amount bounds to ±999999999999, encodes the sign choice as redword and clears ptypeid. Depending
 * on notre, it then opens PerformanceDistributionBillAction or completes through DoOk.
 */
namespace CarpaClient.Account
{
    using System;
    using Carpa.Collections;
    using Galbenia.Common;
    using Galbenia.Windows;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Gaml;
    using CarpaClient;
    using CarpaClient.Plug;
    using CarpaClient.SelectScheme;
    using CarpaServer.Account;
    using CarpaServer.Account.Proxy;

    public class PerformanceDistributionBillInputAction : ReportBasePager<PerformanceDistributionBillInputForm, PerformanceDistributionBillInputServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            // Both dates default to the current date, so the initial range is a single day.
            this.Form.startdate.Text = this.Form.enddate.Text = SysData.CruDate;
            this.Form.stypePanel.IsVisible = SysData.IfSType;
        }
        protected override void doBeforeSchemeDataBind(SchemeAppEventArgs e)
        {
            base.doBeforeSchemeDataBind(e);
            // Missing amount bounds become empty strings, so the form binds blank fields instead
            // of lacking those keys.
            e.DataSource["mintotal"] = e.DataSource.ContainsKey("mintotal") ? e.DataSource["mintotal"] : ""; ;
            e.DataSource["maxtotal"] = e.DataSource.ContainsKey("maxtotal") ? e.DataSource["maxtotal"] : ""; ;
        }
        public void doConfirm(object sender, EventArgs e)
        {
            IHashObject input = this.Form.SaveData(false, true);
            // Bounds are read with a default of 0, and the checks below override null or extreme
            // ones: for example, a maxtotal of 5000000000000 becomes 999999999999, while 200 stays
            // 200.
            decimal mintotal = input.GetValue<decimal>("mintotal", 0);
            decimal maxtotal = input.GetValue<decimal>("maxtotal", 0);

            input["ptypeid"] = "";

            // 下限未输入，则取最小值
            if (input["mintotal"] == null || Convert.ToDecimal((input["mintotal"])) < -999999999999)
                mintotal = -999999999999;
            // 上限未输入，则取最大值
            if (input["maxtotal"] == null || Convert.ToDecimal((input["maxtotal"])) > 999999999999)
                maxtotal = 999999999999;

            // all is checked before nored, so only the first ticked option counts, and with
            // neither ticked the code falls to 2.
            if (Convert.ToBoolean(input["all"]))
                input["redword"] = "0";		// 全部
            else if (Convert.ToBoolean(input["nored"]))
                input["redword"] = "1";		// 不含负数
            else
                input["redword"] = "2";		// 负数
            if (UserConfig.saveinput)
                this.schemeEvent.DefaultSchemeRegClick(true);
            // The clamped bounds replace the raw inputs only after the scheme save step.
            input["mintotal"] = mintotal;
            input["maxtotal"] = maxtotal;
            // Here notre is compared as the string "0": that value opens the report page and
            // closes this form, and any other value completes through DoOk.
            if (this.PageParams["notre"].ToString() == "0")
            {
                new ActionFormEvent().doExecuteMdiClose(ObjectFactory.Create<PageAction>(typeof(PerformanceDistributionBillAction)), input, this.Form);
            }
            else
            {
                this.Form.DoOk();
            }
        }
        public PerformanceDistributionBillInputAction(PerformanceDistributionBillInputForm form)
            : base(form)
        {
        }
        public PerformanceDistributionBillInputAction()
            : base()
        {
        }
        protected override PerformanceDistributionBillInputForm CreateForm()
        {
            return GamlReader.LoadForm<PerformanceDistributionBillInputForm>("Account/PerformanceDistributionBillInput.gaml");
        }
    }
}
