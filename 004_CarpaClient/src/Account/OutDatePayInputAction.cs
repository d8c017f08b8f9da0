/*
 * Input dialog for the overdue debt warning analysis. Initialize fills default dates and the list
 * of bill types on offer. A saved scheme is normalised before it is bound. doConfirm converts the
 * dates, validates the overdue range qx1..qx2, and then either returns the conditions to the
 * caller or opens OutDatePayDetailAction in a new MDI window.
 */
using System;
using System.Collections.Generic;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Account.Proxy;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Common;
using CarpaClient.Plug;
using CarpaClient.Common;

namespace CarpaClient.Account
{
    /// <summary>
    /// 逾期欠款预警录入分析---Iaction
    /// </summary>
    public class OutDatePayInputAction : ReportBasePager<OutDatePayInputForm, OutDatePayInputServiceProxy>
    {
        public OutDatePayInputAction(OutDatePayInputForm form) : base(form) { }
        public OutDatePayInputAction() { }

        public override void Initialize()
        {
            base.Initialize();
            // The default range runs from the first day of the month to the current date.
            Form.startdate.Value = SysData.MothFirstDay;
            Form.enddate.Value = SysData.CruDate;
            Form.btypeall.Value = 3;
            
            Form.stypePanel.IsVisible = SysData.IfSType;
            // Bill type ids on offer; 212 is appended when SysData.Assets is not "0" and 404 when
            // IsInvoice is set, giving "...,414,212,404" with both.
            string params1 = "34,6,161,145,151,150,36,84,170,128,129,450,414";
            if (CarpaClient.SysData.Assets != "0") params1 = params1 + ",212";
            if (CarpaClient.SysData.IsInvoice)
            {
                params1 = params1 + ",404";
            }
            Form.billTypeName.Params = params1;
        }
        protected override void doBeforeSchemeDataBind(SelectScheme.SchemeAppEventArgs e)
        {
            // Schemes saved without these keys, or with null values, get an empty string before
            // binding.
            if (!e.DataSource.ContainsKey("qx1") || e.DataSource["qx1"] == null) e.DataSource["qx1"] = "";
            if (!e.DataSource.ContainsKey("qx2") || e.DataSource["qx2"] == null) e.DataSource["qx2"] = "";
            if (!e.DataSource.ContainsKey("tqyj") || e.DataSource["tqyj"] == null) e.DataSource["tqyj"] = "";
        }
        /// <summary>
        /// 确定的事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doConfirm(object sender, EventArgs e)
        {
            IHashObject data = Form.SaveData(false, true);
            data["startdate"] = DateUtils.DateToStr(data["startdate"]);
            data["enddate"] = DateUtils.DateToStr(data["enddate"]);
            data["ntype"] = "1";
            // The two bounds must be given together. Each check states the invalid case along with
            // its message, e.g. qx1 empty with qx2 = 5 meets the first one.
            if (data["qx1"] == null)
            {
                UIUtils.CheckError(data["qx2"] != null, "请录入完整的超限程度！");
            }
            if (data["qx2"] == null)
            {
                UIUtils.CheckError(data["qx1"] != null, "请录入完整的超限程度！");
            }
            // With both bounds given, each must be positive and qx1 may not exceed qx2: 10..30
            // passes, while 30..10 is rejected.
            if (data["qx1"] != null || data["qx2"] != null)
            {
                UIUtils.CheckError(Convert.ToInt32(data["qx1"]) <= 0 || Convert.ToInt32(data["qx2"]) <= 0, "期限只能录入正整数！");
                UIUtils.CheckError(Convert.ToInt32(data["qx1"]) > Convert.ToInt32(data["qx2"]), "请录入完整的超限程度！");
            }
            // Empty bounds and tqyj are sent on as empty strings rather than null.
            data["qx1"] = data["qx1"] == null ? "" : data["qx1"];
            data["qx2"] = data["qx2"] == null ? "" : data["qx2"];
            data["tqyj"] = data.GetValue<string>("tqyj") == null ? "" : data["tqyj"];
            if (UserConfig .saveinput)
                schemeEvent.DefaultSchemeRegClick(true);

            // notre == 1 hands the conditions back through this page's own parameters; otherwise
            // the detail report gets a copy and this dialog closes.
            if (PageParams.GetValue<int>("notre") == 1)
            {
                data.CopyTo(PageParams);
                Form.DoOk();
            }
            else
            {
                PageAction outDatePayAction = ObjectFactory.Create<PageAction>(typeof(OutDatePayDetailAction));
                data.CopyTo(outDatePayAction.PageParams);

                outDatePayAction.ExecuteMDI();
                Form.Close();
            }
        }

        protected override OutDatePayInputForm CreateForm()
        {
            return GamlReader.LoadForm<OutDatePayInputForm>("Account/OutDatePayInput.gaml");
        }
    }
}
