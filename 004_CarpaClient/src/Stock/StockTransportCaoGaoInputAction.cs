/*
 * Drives the query-input form for the stock transport CaoGao list. Initialize fills a default date
 * range and hides the options that system settings turn off. doConfirm collects the inputs,
 * rewrites the dates and status values, then either closes this form with OK or passes the values
 * to a new StockTransportCaoGaoAction page. CreateForm loads the layout from
 * StockTransportCaoGaoInput.gaml.
 */
using System;
using CarpaClient.Plug;

namespace CarpaClient.Stock
{
    /// <summary>
    /// 草稿箱录单StockTransportCaoGaoInputAction。
    /// </summary>
    public class StockTransportCaoGaoInputAction : ReportBasePager<StockTransportCaoGaoInputForm, CarpaServer.Stock.Proxy.StockTransportCaoGaoInputServiceProxy>
    {
        /// <summary>
        /// 覆盖Initialize函数。
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            // The default range runs from MonthProcDate to CruDate.
            Form.startdate.Text = SysData.MonthProcDate;
            Form.enddate.Text = SysData.CruDate;
            Form.stypePanel.IsVisible = SysData.IfSType;
            // When isuseacsystem is false the vchstatus control is hidden, and doConfirm then
            // ignores its selection.
            Form.vchstatus.IsVisible = SysData.isuseacsystem;
        }
        #region 工具栏事件
        internal void doConfirm(object sender, EventArgs e)
        {
            var data = Form.SaveData(false, true);

            // Both dates are converted to strings by DateToStr before being passed on.
            data["startdate"] = Galbenia.Common.DateUtils.DateToStr(data["startdate"]);
            data["enddate"] = Galbenia.Common.DateUtils.DateToStr(data["enddate"]);
            // With isuseacsystem off, vchstatus is fixed at 2; with it on, the selected index of
            // the control is sent.
            data["vchstatus"] = SysData.isuseacsystem ? Form.vchstatus.SelectedIndex : 2;
            data["billstatus"] = Form.billstatus.SelectedIndex;
            //如果选中保存查询方案则保存方案
            if (UserConfig.saveinput)
                schemeEvent.DefaultSchemeRegClick(true);
            //如果入参的notre值为1 则直接确认返回
            if (this.PageParams.GetValue<int>("notre") == 1)
                Form.DoOk();
            else
            {
                // When notre is not 1, the adjusted values are copied into the new page's
                // parameters, that page opens in MDI, and this input form then closes.
                var action = ObjectFactory.Create<Galbenia.Windows.Controls.PageAction>(typeof(StockTransportCaoGaoAction));
                data.CopyTo(action.PageParams);
                action.ExecuteMDI();
                Form.Close();
            }
        }
        #endregion
        #region "--构造函数--"
        public StockTransportCaoGaoInputAction(StockTransportCaoGaoInputForm form) : base(form) { }
        public StockTransportCaoGaoInputAction() { }
        #endregion

        /// <summary>
        /// 创建一个业务单据的表单类。
        /// </summary>
        /// <returns>表单对象。</returns>
        protected override StockTransportCaoGaoInputForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<StockTransportCaoGaoInputForm>("Stock/StockTransportCaoGaoInput.gaml");
        }
    }
}
