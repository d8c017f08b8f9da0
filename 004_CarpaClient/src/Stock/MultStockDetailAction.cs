/*
 * Runs a paged stock detail report with its form loaded from Stock/MultStockDetail.gaml.
 * Initialize hides the stypeid column when SysData.IfSType is false. Without the cost-price right,
 * it masks costprice, ncosttotal, lefttotal and curTotal with "****". doSort opens a multi-option
 * sort dialog. doShowBill opens the selected row's bill in audit mode. DoLoading applies the
 * configid page parameter to the grid. Tooltips and row rendering are handed to traveler helpers.
 */
using System;
using Carpa.Collections;
using CarpaClient.Plug;
using Galbenia.Windows.Controls;
using System.Windows.Controls;
using CarpaServer.Stock.Proxy;
using Galbenia.Windows.Common;
using Carpa.Net;
using Galbenia.Windows.Gaml;
using System.Windows;
using SelneFen.Stock;

namespace CarpaClient.Stock
{
    /// <summary>
    /// 查询商品收发汇总表
    /// </summary>
    public class MultStockDetailAction : ReportBasePager<MultStockDetailForm, MultStockDetailServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            StypeIsVisible();
        }  //end
        /// <summary>
        /// 导出控制权限
        /// </summary>
        /// <returns></returns>
        public override bool ExportLimit()
        {
            // Export and print each use their own Limit flag.
            return CarpaClient.Limit.LIMIT_MULTISTOCK_SEARCH_EXPORT; 
        }
        /// <summary>
        /// 打印控制权限
        /// </summary>
        /// <returns></returns>
        public override bool PrintLimit()
        {
            return CarpaClient.Limit.LIMIT_MULTISTOCK_SEARCH_PRINT;
        }

        #region 扩展方法
        /// <summary>
        /// 控制是否有专卖管理 若无 则隐藏
        /// </summary>
        private void StypeIsVisible()
        {
            if (!SysData.IfSType) Form.grid.FindColumn("stypeid").IsVisible = false;
            // An empty ReplaceText shows the real values. "****" hides them when
            // LIMIT_CHECKCOSTPRICE is false, and the same rule covers all four cost fields.
            Form.grid.Columns["costprice"].ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
            Form.grid.Columns["ncosttotal"].ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
            Form.grid.Columns["lefttotal"].ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
            Form.curTotal.ReplaceText =Limit.LIMIT_CHECKCOSTPRICE ? "" : "****"; 
        }
        /// <summary>
        /// 设置弹出页面的配置ID
        /// </summary>
        private void SetConfigID()
        {
            // A missing configid gives 0, and that value is still applied to the grid.
            int configid = PageParams.GetValue<int>("configid", 0);
            this.Form.grid.ConfigID = configid;
        }
        #endregion

        #region 扩展功能
        /// <summary>
        /// 排序
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doSort(object sender, EventArgs e)
        {
            // caption, key and unkey are parallel comma lists matched by position. For example,
            // the second caption pairs with ByBillNo_a for ascending and ByBillNo_d for
            // descending.
            string caption = "按日期排序,按单据编号排序,按单据类型排序,按单据真实过账顺序排序";
            string key = "ByDate_a,ByBillNo_a,ByBillType_a,ByBillID_a";
            string unkey = "ByDate_d,ByBillNo_d,ByBillType_d,ByBillID_d";
            // selectlist gives the option indexes 0 to 3 in the same order as the captions.
            // unselectlist and unselectlistex are passed through as given.
            string selectlist = "0,1,2,3";
            string selecttext = "选中即按升序排列";
            string unselectlist = "1";

            // captionex adds one more option beside the four sort orders.
            string captionex = "显示红冲单据";
            string unselectlistex = "0";
            SortMoreTraveler traveler = new SortMoreTraveler(caption, key, unkey, selectlist, selecttext, unselectlist, captionex, unselectlistex);
            traveler.Sort(this.Form.grid);
        }
        /// <summary>
        /// 打开单据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doShowBill(object sender, EventArgs e)
        {
            IHashObject hash = this.Form.grid.SelectedRowData;
            // Does nothing when no row is selected.
            if (hash == null) return;
            // A btypeid of "****" is reported through UIUtils.CheckError with a message about
            // lacking multi-level rights to the trading party.
            if (hash["btypeid"].ToString() == "****") UIUtils.CheckError(true, "您没有本单据中往来单位的多级权限范围，不允许打开查看！");            
            ShowBillTraveler traveler = new ShowBillTraveler(EShowBillModel.AuditBill);
          
            traveler.ShowBill(this.Form.grid,0);
        }
        /// <summary>
        /// 行提示   导入的单据  卡扣金额  单据备注
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            SetTipDetailTraveler traveler = new SetTipDetailTraveler();
            traveler.Set(sender, e);
        }
        /// <summary>
        /// 呈现事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doRowRendering(object sender, DataGridRowRenderingEventArgs e)
        {
            // The ShowRowRenderingTraveler styles each row as the grid renders it.
            ShowRowRenderingTraveler traveler = new ShowRowRenderingTraveler();
            traveler.ShowRowRendering(sender, e);
        }
        /// <summary>
        /// 弹出查询页面的查询事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void DoLoading(object sender, EventArgs e)
        {
            // Applies configid to the grid whenever the page loads.
            SetConfigID();            
        }
        #endregion
        #region 构造 

        public MultStockDetailAction(MultStockDetailForm form)
            :   base(form)
        {

        }

        public MultStockDetailAction()
            : base()
        {
        } protected override MultStockDetailForm CreateForm()
        {
            return GamlReader.LoadForm<MultStockDetailForm>("Stock/MultStockDetail.gaml");
        }
        #endregion
    }
}
