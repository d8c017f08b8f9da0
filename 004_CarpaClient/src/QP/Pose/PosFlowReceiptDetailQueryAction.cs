/*
 * Gathers the query conditions for the receipt detail report, turns them into the parameter set
 * the detail page reads, and opens that page. Initialize fills a default date window and full-day
 * time bounds, and makes business-time mode the default. Two change handlers keep the
 * business-time and bill-time checkboxes opposite to each other. doConfirm turns checkbox flags
 * into numeric codes, joins each date with its time, and hands the result to
 * PosFlowReceiptDetailAction.
 */
using System;
using Carpa;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Carpa.Collections;
using Galbenia.Windows.Common;
using CarpaClient.Utils;
using System.Windows;

using CarpaServer.QP.Pose.Proxy;

using System.Windows.Controls;
using CarpaClient.Plug;

namespace CarpaClient.QP.Pose
{
    /// <summary>
    /// 小票明细表动作类
    /// </summary>
    public class PosFlowReceiptDetailQueryAction : ReportBasePager<PosFlowReceiptDetailQueryForm, PosFlowReceiptDetailQueryServiceProxy>
    {
        public PosFlowReceiptDetailQueryAction(PosFlowReceiptDetailQueryForm form)
            : base(form)
        {
        }
        public PosFlowReceiptDetailQueryAction()
        { 
        }
        protected override PosFlowReceiptDetailQueryForm CreateForm()
        {
            return GamlReader.LoadForm<PosFlowReceiptDetailQueryForm>("QP/Pose/PosFlowReceiptDetailQuery.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
            // If the current day of the month is 7 or later, the window starts six days back,
            // covering seven days in all; the 15th gives the 9th. Earlier in the month it starts
            // at SysData.MothFirstDay, so the 3rd gives that value.
            this.Form.startdate.Text = Convert.ToDateTime(SysData.CruDate).Day >= 7 ? Convert.ToDateTime(SysData.CruDate).AddDays(-6).ToShortDateString() : SysData.MothFirstDay;
            this.Form.enddate.Text = SysData.CruDate;
            // The time fields get their defaults when the form raises Loaded, which sets a full
            // 00:00:00–23:59:59 range.
            Form.Loaded += new EventHandler(delegate(object sender, EventArgs e)
            {
                Form.starttime.Value = "00:00:00";
                Form.endtime.Value = "23:59:59";
            });
            // Business time is the default mode, and the change handlers keep ByBillTime as its
            // opposite.
            Form.ByBuisnessTime.IsChecked = true;
        }

        public void doConfirm(object sender, EventArgs e)
        {
            if (UserConfig.saveinput)
            {
                this.schemeEvent.DefaultSchemeRegClick(true);
            }
            IHashObject qvalue = this.Form.SaveData(false, true);
            // The casts expect these flags to be present booleans. jcall gives 2, otherwise jcok
            // gives 1, otherwise 0; typeall gives 1, typeretail gives 2, otherwise 3.
            qvalue["balanceState"] = (bool)qvalue["jcall"] ? 2 : (bool)qvalue["jcok"] ? 1 : 0;
            qvalue["type"] = (bool)qvalue["typeall"] ? 1 : (bool)qvalue["typeretail"] ? 2 : 3;
            qvalue["billnumberid"] = "";
            qvalue["billcode"] = string.IsNullOrEmpty(qvalue.GetValue<string>("posbillcode")) ? "" : qvalue.GetValue<string>("posbillcode");
            qvalue["fullname"] = qvalue["posname"];
            qvalue["bybilltime"] = this.Form.ByBillTime.IsChecked == true ? 1 : 0;
            DateTime startdate=qvalue.GetValue<DateTime>("startdate");
            DateTime enddate=qvalue.GetValue<DateTime>("enddate");
            DateTime starttime=qvalue.GetValue<DateTime>("starttime");
            DateTime endtime=qvalue.GetValue<DateTime>("endtime");
            // The date and time are joined into "yyyy-MM-dd HH:mm:ss" strings, so a start time of
            // 00:00:00 keeps the whole first day.
            qvalue["startdate"] = startdate.ToString("yyyy-MM-dd")+ " " +starttime.ToString("HH:mm:ss");
            qvalue["enddate"] = enddate.ToString("yyyy-MM-dd") + " " + endtime.ToString("HH:mm:ss");
            PageAction act = ObjectFactory.Create<PageAction>(typeof(PosFlowReceiptDetailAction));
            // With notre equal to 1, the parameters are assigned but the page is not executed and
            // the form only closes. Otherwise the detail page opens as an MDI child before the
            // form closes.
            if (PageParams.GetValue<int>("notre") == 1)
            {
                act.PageParams = qvalue;
                Form.DoOk();
            }
            else
            {
                act.PageParams = qvalue;
                act.ExecuteMDI();
                Form.DoOk();
            }
        }
        /// <summary>
        /// 营业时间查询值改变的时候，销售时间的值跟着改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void OnBuisnessTimeChange(object sender, EventArgs e)
        {
            // IsChecked is a nullable bool, so a null here stays null on the other box.
            this.Form.ByBillTime.IsChecked = !this.Form.ByBuisnessTime.IsChecked;
        }
        /// <summary>
        /// 销售时间查询值改变的时候，营业时间的值跟着改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void OnBillTimeChange(object sender, EventArgs e)
        {
            this.Form.ByBuisnessTime.IsChecked = !this.Form.ByBillTime.IsChecked;
        }
        /// <summary>
        /// Resets both time fields to the same full-day bounds set on load.
        /// </summary>
        private void ejm(object sender, EventArgs e)
        {
            Form.starttime.Value = "00:00:00";
            Form.endtime.Value = "23:59:59";
        }
    }
}
