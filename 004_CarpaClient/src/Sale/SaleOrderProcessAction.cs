/*
 * Drives the order execution detail report, which shows either the purchase or the sales variant
 * depending on the "flag" page parameter. Initialize runs the base setup first, then Init to fill
 * the bill code, title and grid layout, then HandLimit to mask price columns. The separate
 * "billtype" parameter decides which export and print permissions apply. After the grid loads, its
 * summary footers are corrected. Double-click and click both route to opening the selected row's
 * bill.
 */
using System.Windows;
using CarpaServer.Sale.Proxy;
using Carpa.Collections;
using Galbenia.Windows;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;

namespace CarpaClient.Sale
{
    public class SaleOrderProcessAction : ReportBasePager<SaleOrderProcessForm, SaleOrderProcessServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            // Init runs before HandLimit, and both depend on the form and PageParams that
            // base.Initialize has prepared.
            Init();
            HandLimit();
        }

        public override bool ExportLimit()
        {
            // A billtype of "300" uses the sales-order export permission, and any other value uses
            // the purchase-order one; this is independent of the "flag" parameter.
            return (PageParams["billtype"].ToString() == "300") ? Limit.LIMIT_SALE_ORDER_GROUPMX_EXPORT : Limit.LIMIT_BUYORDER_MXINFO_EXPORT;
        }

        public override bool PrintLimit()
        {
            return (PageParams["billtype"].ToString() == "300") ? Limit.LIMIT_SALE_ORDER_GROUPMX_PRINT : Limit.LIMIT_BUYORDER_MXINFO_PRINT;
        }

        /// <summary>
        /// 初始化
        /// </summary>
        private void Init()
        {
            Form.billCode.Text = PageParams.GetValue<string>("billcode");
            // grid隐藏产品编码
            Form.grid.Columns["ptypeid"].IsVisible = false;
            string title = "";
            // A missing flag defaults to "0", so the page falls back to the sales title and grid
            // config 2.
            string flag = PageParams.GetValue<string>("flag", "0");
            title = flag == "1" ? "采购订单执行明细表" : "销售订单执行明细表";
            Form.Title = title;
            Form.lblTitle.Text = title;
            // ConfigID selects the saved grid layout: 1 for the purchase view and 2 for the sales
            // view, so each view keeps its own column settings.
            Form.grid.ConfigID = (flag == "1") ? 1 : 2;
           
        }


        private void HandLimit()
        {
            // The price and amount columns are masked with "****" only in the purchase view (flag
            // "1") when the user lacks cost-price permission; the sales view always shows them.
            if (!Limit.LIMIT_CHECKCOSTPRICE && PageParams.GetValue<string>("flag", "0") == "1")
            {
                Form.grid.Columns["discountprice"].ReplaceText = "****";
                Form.grid.Columns["total"].ReplaceText = "****";
                Form.grid.Columns["taxtotal"].ReplaceText = "****";
                Form.grid.Columns["taxprice"].ReplaceText = "****";
            }
        }

        //表格Loading后，合计二次汇总时，金额加倍（一次汇总改二次汇总：服务器端二次汇总取了最大累计已执行时间，没有累计）
        public void doSummaryLoaded(object sender, System.EventArgs e)
        {
            // A footer is halved only when it is non-null and its text is neither empty nor "0",
            // so a qty footer of 240 becomes 120 while blank or zero footers stay as they are.
            if (Form.grid.Columns["qty"].SummaryValue != null && Form.grid.Columns["qty"].SummaryValue.ToString() != "" && Form.grid.Columns["qty"].SummaryValue.ToString() != "0")
            {
                decimal qty = Form.grid.Columns["qty"].SummaryValue.Value;
                Form.grid.Columns["qty"].SummaryValue = qty / 2;
            }
            if (Form.grid.Columns["total"].SummaryValue != null && Form.grid.Columns["total"].SummaryValue.ToString() != "" && Form.grid.Columns["total"].SummaryValue.ToString() != "0")
            {
                decimal total = Form.grid.Columns["total"].SummaryValue.Value;
                Form.grid.Columns["total"].SummaryValue = total / 2;
            }
            if (Form.grid.Columns["taxtotal"].SummaryValue != null && Form.grid.Columns["taxtotal"].SummaryValue.ToString() != "" && Form.grid.Columns["taxtotal"].SummaryValue.ToString() != "0")
            {
                decimal taxtotal = Form.grid.Columns["taxtotal"].SummaryValue.Value;
                Form.grid.Columns["taxtotal"].SummaryValue = taxtotal / 2;
            }
        }

        //模拟双击
        public void doClick(object sender,System.EventArgs e)
        {
            doShowBill(sender, e);
        }

        public void doShowBill(object sender, System.EventArgs e)
        {
            IHashObject clickedRow = Form.grid.SelectedRowData;
            // Rows without a "billnumberid", such as summary lines, have no bill to open, so the
            // method returns without doing anything.
            if (clickedRow == null || string.IsNullOrEmpty(clickedRow.GetValue<string>("billnumberid",""))) return;
            // ShowBill reads the bill from the grid's current selection, which is the same row
            // checked above.
            new ShowBillTraveler(EShowBillModel.AuditBill).ShowBill(Form.grid, 0);
        }

        public void doLoading(object sender, System.EventArgs e)
        { }
        public SaleOrderProcessAction(SaleOrderProcessForm form) : base(form) { }
        public SaleOrderProcessAction() { }
        protected override SaleOrderProcessForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<SaleOrderProcessForm>("Sale/SaleOrderProcess.gaml");
        }

    }
}
