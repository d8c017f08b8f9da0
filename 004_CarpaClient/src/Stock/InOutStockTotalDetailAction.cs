/*
 * Drives a paged report of stock in/out detail. Initialization masks the cost price, the left
 * total and the opening-total label with "****" when the user lacks cost-price permission. It also
 * hides the series column when series are off. Handlers sort the grid, open a row's document, set
 * row tooltips and row styling, and apply the configuration id from the page parameters when data
 * loads.
 */
using System;
using System.Windows;
using System.Windows.Controls;

using Carpa.Collections;
using Galbenia.Windows.Controls;
using CarpaServer.Stock.Proxy;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;

namespace CarpaClient.Stock
{
    public class InOutStockTotalDetailAction : ReportBasePager<InOutStockTotalDetailForm, InOutStockTotalDetailServiceProxy>
    {
        #region 初始化
        public override void Initialize()
        {
            base.Initialize();

            // An empty ReplaceText leaves values visible and "****" hides them. All three lines
            // depend on the same permission flag, so they always change together.
            this.Form.grid.FindColumn("costprice").ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
            this.Form.grid.FindColumn("lefttotal").ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
            this.Form.initotalTxtLb.ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";

            StypeIsVisible();
        }

        public override bool ExportLimit()
        {
            return Limit.LIMIT_GOODS_COLLECT_SEARCH_EXPORT;
        }

        public override bool PrintLimit()
        {
            return Limit.LIMIT_GOODS_COLLECT_SEARCH_PRINT;
        }
        #endregion

        #region 判断是否显示系列
        /// <summary>
        /// 判断是否显示系列
        /// </summary>
        private void StypeIsVisible()
        {
            // With series disabled, the stypeid column is hidden rather than taken out of the
            // grid.
            if (!SysData.IfSType)
                this.Form.grid.FindColumn("stypeid").IsVisible = false;
        }
        #endregion

        #region 事件
        //排序
        public void doSort(object sender, EventArgs e)
        {
            string keys = "按日期排序,按单据编号排序,按单据类型排序,按单据真实过账顺序排序";
            // The ascending list, descending list, keys and values pair up by position: option 0
            // sorts by ByDate_a or ByDate_d, and option 3 by ByBillID_a or ByBillID_d. defaultKey
            // "1" picks the bill-number option.
            string fieldsUp = "ByDate_a,ByBillNo_a,ByBillType_a,ByBillID_a";//升序字段名称
            string fieldsDown = "ByDate_d,ByBillNo_d,ByBillType_d,ByBillID_d";//降序字段名称
            string values = "0,1,2,3";
            string tipup = "选中即按升序排列（缺省）";
            string defaultKey = "1";

            new SortMoreNoRedTraveler(keys, fieldsUp, fieldsDown, values, tipup, defaultKey).Sort(this.Form.grid);
        }

        /// <summary>
        /// 显示单据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doShowBill(object sender, EventArgs e)
        {
            new ShowBillTraveler(EShowBillModel.AuditBill).ShowBill(this.Form.grid, 0);
        }

        //行进入时
        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            new SetTipDetailTraveler().Set(sender, e);
        }

        //行绘制时
        public void doRowRendering(object sender, DataGridRowRenderingEventArgs e)
        {
            // Styling for each rendered row is handed to ShowRowRenderingTraveler.
            new ShowRowRenderingTraveler().ShowRowRendering(sender,e);
        }

        //数据加载时
        public void DoLoading(object sender, EventArgs e)
        {
            // The configid page parameter is read as an int and assigned to the grid as data
            // loads.
            this.Form.grid.ConfigID = PageParams.GetValue<int>("configid");
        }
        #endregion

        #region 构造函数
        public InOutStockTotalDetailAction(InOutStockTotalDetailForm form)
            : base(form)
        {

        }
        public InOutStockTotalDetailAction()
        {

        }
        protected override InOutStockTotalDetailForm CreateForm()
        {
            return GamlReader.LoadForm<InOutStockTotalDetailForm>("Stock/InOutStockTotalDetail.gaml");
        }
        #endregion
    }
}
