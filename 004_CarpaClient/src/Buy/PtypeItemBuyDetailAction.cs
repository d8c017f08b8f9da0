/*
 * Drives a paged purchase product detail report with index and detail columns, permission checks
 * and row helpers. Initialize turns on the extra columns before the base setup runs, then shows
 * the stype column and the print panel according to system settings. Export and print rights
 * depend on the qx page parameter. Grid events go to shared traveler helpers for row styling, bill
 * tips, opening bills and sorting.
 */
using CarpaServer.Buy.Proxy;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;
using Carpa.Collections;
using CarpaClient.Base;
using CarpaClient.Plug;
using System.Windows.Controls;
using Carpa.Net;
using CarpaClient.Common;
using System.Windows;
using System.Windows.Browser;
namespace CarpaClient.Buy {
    /// <summary>
    /// 采购商品清单
    /// </summary>
    public class PtypeItemBuyDetailAction :
        ReportBasePager<PtypeItemBuyDetailForm,
        PtypeItemBuyDetailServiceProxy> {
        public override void Initialize() {
            // Set before base.Initialize, so the base setup already sees them when it runs.
            CsShowIndex = true;
            CsShowDetail = true;
            base.Initialize();
            Form.grid.Columns["stype"].IsVisible = SysData.IfSType;
            Form.printPannel.IsVisible = AppUtils.PrintButtonVisible(Form.btnPrint);
        }
        /// <summary>
        /// 是否允许导出
        /// </summary>
        /// <returns></returns>
        public override bool ExportLimit() {
            // When qx is 1 the free-item purchase search export right is checked; any other value
            // checks the purchase report export right.
            if (PageParams.GetValue<string>("qx") == "1") {
                return Limit.LIMIT_FREEITEM_BUY_SEARCH_EXPORT;
            } else {
                return Limit.LIMIT_BUY_REPORT_EXPORT;
            }
        }
        /// <summary>
        /// 是否允许打印
        /// </summary>
        /// <returns></returns>
        public override bool PrintLimit() {
            // Same qx switch as in ExportLimit, applied to the print rights.
            if (PageParams.GetValue<string>("qx") == "1") {
                return Limit.LIMIT_FREEITEM_BUY_SEARCH_PRINT;
            } else {
                return Limit.LIMIT_BUY_REPORT_PRINT;
            }
        }
        #region 行刹车
        /// <summary>
        /// 行刹车
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doRowRendering(object sender, DataGridRowRenderingEventArgs e) {
            new ShowRowRenderingTraveler().ShowRowRendering(sender, e);
        }
        #endregion

        #region 行鼠标放上去，提示单据
        /// <summary>
        /// 行鼠标放上去，提示单据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e) {
            new SetTipDetailTraveler().Set(sender, e);
        }
        #endregion

        #region 查看明细账/查看
        /// <summary>
        /// 查看明细账/查看
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doShowBill(object sender, System.EventArgs e) {
            // Opens the bill for the grid's current row in audit-bill mode.
            new ShowBillTraveler(EShowBillModel.AuditBill).ShowBill(Form.grid);
        }
        #endregion

        #region 点击字段标题(排序)
        /// <summary>
        /// 点击字段标题(排序)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doOrder(object sender, System.EventArgs e) {
            // Extra sort option that orders by real posting sequence, with ByBillID_a and
            // ByBillID_d as its ascending and descending titles.
            string text = "按单据真实过账顺序排序";
            string title1 = "ByBillID_a";
            string title2 = "ByBillID_d";
            string isCheck = "0";
            string orderInfo = "选中即按升序排列（缺省）";
            string defaultSort = "1";
            new SortMoreNoRedTraveler(text, title1, title2, isCheck, orderInfo, defaultSort).
                SortReplaceField(Form.grid,
                "orderby",//用于查询时提交到后台的字段（因为后台定义的字段名和设的title名称不一样）。
                "asc"
                );
        }
        #endregion
        /// <summary>
        /// 根据系统设置控制显示
        /// </summary>
        protected override void SetContrlVisbileBySystem() {
            base.SetContrlVisbileBySystem();
            // When multi-unit display is off, this hides the auxiliary unit name and its two
            // quantity columns after the base visibility rules have run.
            if (!isShowMulUnit) {
                Form.grid.FindColumn("assistantfullname").IsVisible = false;
                Form.grid.FindColumn("outMQty").IsVisible = false;
                Form.grid.FindColumn("outNqty").IsVisible = false;
            }
        }
        #region 默认构造方法
        public PtypeItemBuyDetailAction(PtypeItemBuyDetailForm form) : base(form) {
        }
        public PtypeItemBuyDetailAction() {
        }
        #endregion
        protected override PtypeItemBuyDetailForm CreateForm() {
            // The layout is loaded from the purchase report's gaml file.
            return GamlReader.LoadForm<PtypeItemBuyDetailForm>("Buy/PtypeItemBuyDetail.gaml");
        }
    }
}
