/*
 * Collects the date range and options for a daily sales-order analysis report and passes them on
 * to the list page. Initialize sets the default dates from SysData and shows the stype panel only
 * when SysData.IfSType is set. On confirm, doConfirm reads the form, checks the date order and the
 * three-month limit, and adds two flag fields. It can save the input as the default scheme, then
 * either finishes the form or opens PtypeSaleOrderDayFXListAction with the collected data.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Base;
using CarpaClient.Plug;
using CarpaServer.Sale.Proxy;

namespace CarpaClient.Sale {
    public class PtypeSaleOrderDayFXInputAction : ReportBasePager<PtypeSaleOrderDayFXInputForm, PtypeSaleOrderDayFXInputServiceProxy> {
        #region 窗口初始化
        public override void Initialize() {
            base.Initialize();
            Form.startdate.Text = SysData.MonthProcDate;
            Form.enddate.Text = SysData.CruDate;
            Form.stypePanel.IsVisible = SysData.IfSType;
        }
        #endregion

        #region 打印
        public void doConfirm(object sender, EventArgs e) {
            IHashObject hoData = Form.SaveData(false, true);
            UIUtils.CheckError(Convert.ToDateTime(Form.enddate.Value) < Convert.ToDateTime(Form.startdate.Value), "日期输入错误！");

            DateTime dtStartdate = Convert.ToDateTime(Form.startdate.Text);
            // The span is limited to three months. A start on the 15th allows an end up to the
            // 15th three months later; a later end is first pulled back to that day in yyyy-MM-dd
            // form, and then the error is raised.
            if (dtStartdate.AddMonths(3) < Convert.ToDateTime(Form.enddate.Text)) {
                Form.enddate.Text = System.Convert.ToDateTime(Form.startdate.Text).AddMonths(3).ToString("yyyy-MM-dd");
                UIUtils.CheckError(true, "查询日期不能跨越3月以上！");
            }

            // showstop becomes "1" or "0" from the bkzzdd value, and showZero is always sent as 0.
            hoData["showstop"] = Convert.ToBoolean(hoData["bkzzdd"])?"1":"0";
            hoData["showZero"] = 0;

            if (UserConfig.saveinput) {
                schemeEvent.DefaultSchemeRegClick(true);
            }

            // When the page parameter notre is 1, the form just completes through DoOk instead of
            // opening the list action.
            if (PageParams.GetValue<int>("notre") == 1) {
                Form.DoOk();
            } else {
                new ActionFormEvent().doExecuteMdiClose(ObjectFactory.Create<PageAction>(typeof(PtypeSaleOrderDayFXListAction)), hoData, Form);
            }
        }
        #endregion
   
        #region 构造
        public PtypeSaleOrderDayFXInputAction(PtypeSaleOrderDayFXInputForm form) : base(form) { }
        public PtypeSaleOrderDayFXInputAction() { }
        protected override PtypeSaleOrderDayFXInputForm CreateForm() {
            return GamlReader.LoadForm<PtypeSaleOrderDayFXInputForm>("Sale/PtypeSaleOrderDayFXInput.gaml");
        }

        #endregion
    }
}
