/*
 * Shows the detail rows of the appraisal statistics for a receiving-date range and applies
 * permission rules to them. Initialize writes the start and end dates from the page parameters
 * above the grid and creates the Stat helper that bill-type filtering uses later. It also masks
 * the cost columns. Export and print are each tied to their own permission flag. Row rendering,
 * hover tips and opening a bill are handed to separate traveler helpers.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Windows.Browser;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Carpa.Net;
using Galbenia.Windows.Gaml;
using Visifire.Charts;
using CarpaServer.Buy.Proxy;
using CarpaClient.Stat;
using Galbenia.Windows.Controls.Primitives;
using CarpaClient.Plug;


namespace CarpaClient.Buy
{
    /// <summary>
    /// 验货单统计(按收货日期明细)窗口
    /// </summary>
    public class BuyAppraisalCXDetailAction : ReportBasePager<BuyAppraisalCXDetailForm, BuyAppraisalCXDetailServiceProxy>
    {
        
        /// <summary>
        /// Created in Initialize; doBillType depends on it, so bill-type filtering must not run
        /// before Initialize.
        /// </summary>
        Stat.Stat statClient;

        public BuyAppraisalCXDetailAction(BuyAppraisalCXDetailForm form)
            : base(form)
        {
        }

        public BuyAppraisalCXDetailAction()
        {
        }

        protected override BuyAppraisalCXDetailForm CreateForm()
        {
            return GamlReader.LoadForm<BuyAppraisalCXDetailForm>("Buy/BuyAppraisalCXDetail.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
            statClient = new Stat.Stat();
            // Missing dates fall back to empty strings, so the label reads "(至)"; with both dates
            // present it reads "(start至end)".
            this.Form.lbldata.Text = "(" + this.PageParams.GetValue<string>("startdate", "") + "至" + this.PageParams.GetValue<string>("enddate", "") + ")";

            LimitSet();
        }

        public void LimitSet()
        {
            // Without the LIMIT_CHECKCOSTPRICE permission, each of these nine price, amount and
            // tax columns gets the replacement text "****"; with the permission the replacement is
            // empty. A new cost column needs its own line here to be masked.
            Form.grid.Columns["discountprice"].ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
            Form.grid.Columns["ndiscountprice"].ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
            Form.grid.Columns["total"].ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
            Form.grid.Columns["ntotal"].ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
            Form.grid.Columns["taxtotal"].ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
            Form.grid.Columns["ntaxtotal"].ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
            Form.grid.Columns["taxmoney"].ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
            Form.grid.Columns["ntaxmoney"].ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
            Form.grid.Columns["invoicemoneyex"].ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
        }

        public override bool ExportLimit()
        {//导出
            return Limit.LIMIT_BUYREPORT_TEMPESSTATISTICS_EXPORT;
        }
        public override bool PrintLimit()
        {//打印
            return Limit.LIMIT_BUYREPORT_TEMPESSTATISTICS_PRINT;
        }

        /// <summary>
        /// Row styling is delegated to a fresh ShowRowRenderingTraveler on every rendered row.
        /// </summary>
        public void doRowRendering(object sender, DataGridRowRenderingEventArgs e)
        {
            ShowRowRenderingTraveler showRowRendering = new ShowRowRenderingTraveler();
            showRowRendering.ShowRowRendering(sender, e);
        }
        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            SetTipDetailTraveler setTipBase = new SetTipDetailTraveler();
            setTipBase.Set(sender, e);
        }

        /// <summary>
        /// 查看单据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doShowBill(object sender, EventArgs e)
        {
            ShowBillTraveler ShowBillShowBillTraveler = new ShowBillTraveler(EShowBillModel.AuditBill);
            // Opens the bill for the selected grid row in AuditBill mode.
            ShowBillShowBillTraveler.ShowBill(Form.grid, 0);
        }

        /// <summary>
        /// 单据类型过滤
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void doBillType(object sender, EventArgs e)
        {
            // Bill-type filtering is delegated to the shared Stat helper, which works directly on
            // this form.
            this.statClient.doAppraisalBillType(this.Form);
        }
    }
}
