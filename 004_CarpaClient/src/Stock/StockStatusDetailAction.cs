/*
 * Drives the stock in-out-balance detail report page. Initialize sets the header label, masks the
 * price and cost text according to permissions, and hides the stype column when the system flag is
 * off. The handlers delegate sorting, bill opening, row tips and row painting to traveler helpers.
 * A pageUrl of "v" switches the page to the virtual-stock variant, which changes the title, the
 * export and print permissions and the grid ConfigID, so those places must stay in step.
 */
using System;

using CarpaServer.Stock.Proxy;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Controls;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Browser;
using Galbenia.Windows.Common;
using Carpa.Collections;

namespace CarpaClient.Stock
{
    /// <summary>
    /// 存货进销存明细表
    /// </summary>
    public class StockStatusDetailAction : ReportBasePager<StockStatusDetailForm, StockStatusDetailServiceProxy>
    {
        public override void Initialize()
        {
            // Both flags are set before base.Initialize runs, so the base setup already sees them.
            CsShowIndex = true;
            CsShowDetail = true;

            base.Initialize();
            
            // An empty ktypeid means no single warehouse was chosen, so the label reads "all
            // warehouses"; otherwise the passed warehouse name is shown.
            Form.stocklb.Text = PageParams["ktypeid"].ToString() == "" ? "全部仓库" : PageParams["ktypename"].ToString();

            // The current total and the costprice, ncosttotal and lefttotal columns all take the
            // same value from ReplaceString, so the single cost-price permission governs all four.
            Form.curTotal.ReplaceText = ReplaceString();

            Form.grid.FindColumn("costprice").ReplaceText = ReplaceString();
            Form.grid.FindColumn("ncosttotal").ReplaceText = ReplaceString();
            Form.grid.FindColumn("lefttotal").ReplaceText = ReplaceString();
            // Retail price follows its own permission: an empty replacement when allowed, four
            // asterisks otherwise.
            Form.grid.FindColumn("recprice").ReplaceText = Limit.LIMIT_CHECKRECPRICE ? "" : "****";

            StypeIsVisible();
            
            if (PageParams.GetValue<string>("pageUrl", "") == "v")
            {
                Form.Title = Form.btnReport.ReportName = Form.lblTitle.Text = "虚拟库存明细表";
            }
        }

        public override bool ExportLimit()
        {
            if (PageParams.GetValue<string>("pageUrl", "")=="v")
                return Limit.LIMIT_VIRTUALSTOCKSTATUS_DETAIL_EXPORT;
            else
                return Limit.LIMIT_GOODS_SEARCH_DETAIL_EXPORT;
        }

        public override bool PrintLimit()
        {
            if (PageParams.GetValue<string>("pageUrl", "") == "v")
                return Limit.LIMIT_VIRTUALSTOCKSTATUS_DETAIL_PRINT;
            else
                return Limit.LIMIT_GOODS_SEARCH_DETAIL_PRINT;
        }

        private void StypeIsVisible()
        {
            if (!SysData.IfSType)
                Form.grid.FindColumn("stypeid").IsVisible = false;
        }

        /// <summary>
        /// 是否有成本单价权限
        /// </summary>
        /// <returns></returns>
        private string ReplaceString()
        {
            return Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
        }

        /// <summary>
        /// 设置表格排序
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doSort(object sender, EventArgs e)
        {
            // The four lists are parallel by position. The first display entry pairs with
            // ByDate_a, ByDate_d and type 0, and the last pairs with ByBillID_a, ByBillID_d and
            // type 3, so any entry must be added or removed in all four lists together.
            string displayItems = "按日期排序,按单据编号排序,按单据类型排序,按单据真实过账顺序排序";
            string items = "ByDate_a,ByBillNo_a,ByBillType_a,ByBillID_a";
            string itemsDesc = "ByDate_d,ByBillNo_d,ByBillType_d,ByBillID_d";
            string itemsType = "0,1,2,3";

            string checkboxLabel = "选中即按升序排列";
            string checkboxValue = "1";
            string checkboxLabel0 = "显示红冲单据";
            string checkboxValue0 = "0";

            new SortMoreTraveler(displayItems, items, itemsDesc, itemsType, checkboxLabel, checkboxValue, checkboxLabel0, checkboxValue0).Sort(Form.grid);
        }

        public void doShowBill(object sender, EventArgs e)
        {
            var row = Form.grid.SelectedRowData;
            if (row == null) return;
            
            // A btypeid of four asterisks marks a row whose trading unit lies outside the user's
            // multi-level scope, and CheckError is called with a true condition to report it.
            if (row["btypeid"].ToString() == "****")
                UIUtils.CheckError(true, "您没有本单据中往来单位的多级权限范围，不允许打开查看！");
            new ShowBillTraveler(EShowBillModel.AuditBill).ShowBill(Form.grid, 0);//0,单张明细
        }

        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            new SetTipDetailTraveler().Set(sender, e);
        }

        public void doRowRendering(object sender, DataGridRowRenderingEventArgs e)
        {
            new ShowRowRenderingTraveler().ShowRowRendering(sender, e);
        }

        public void DoLoading(object sender, EventArgs e)
        {
            // Variant "v" uses grid configuration 2; any other pageUrl, including none, uses 1.
            if (PageParams.GetValue<string>("pageUrl", "") == "v")
                Form.grid.ConfigID = 2;
            else
                Form.grid.ConfigID = 1;
        }

        public StockStatusDetailAction(StockStatusDetailForm form)
            : base(form)
        { }

        public StockStatusDetailAction()
        { }

        protected override StockStatusDetailForm CreateForm()
        {
            return GamlReader.LoadForm<StockStatusDetailForm>("Stock/StockStatusDetail.gaml");
        }
    }
}
