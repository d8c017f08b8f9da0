/*
 * Action behind a paged stock-age detail report. It loads its form from a gaml layout and masks
 * the amount column when the user may not see cost prices. Export and print are each gated on
 * their own permission flag. Hovering a row passes the event to a tooltip helper. Opening a bill
 * reads the selected row, rejects opening-balance and negative-stock rows, and then hands the grid
 * to the bill viewer.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using CarpaServer.Stock.Proxy;
using CarpaClient.Utils;
using CarpaClient.Common;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows.Gaml;
using Galbenia.Common;
namespace CarpaClient.Stock
{
    public class StockAgeAnalyseDetailAction : ReportBasePager<StockAgeAnalyseDetailForm, StockAgeAnalyseDetailServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            //无查看成本价权限时屏蔽金额列
            Form.grid.Columns["total"].ReplaceText = (Limit.LIMIT_CHECKCOSTPRICE) ? "" : "****";
        }

        public override bool ExportLimit()
        {
            if (Limit.LIMIT_STOCKAGE_ANALYSE_DETAIL_EXPORT)
                return true;
            else
                return false;
        }

        public override bool PrintLimit()
        {
            if (Limit.LIMIT_STOCKAGE_ANALYSE_DETAIL_PRINT)
                return true;
            else
                return false;
        }

        #region 事件
        /// <summary>
        /// value:鼠标进入行单次触发事件
        /// </summary>
        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            SetTipDetailTraveler settool = new SetTipDetailTraveler();
            settool.Set(sender, e);
        }

        public void doShowBill(object sender, EventArgs e)
        {
            IHashObject HashRowData = Form.grid.SelectedRowData;
            // With no selected row the handler does nothing.
            if (null == HashRowData) return;
            //如果是负库存或者期初的库存数据，提示
            UIUtils.CheckError(HashRowData.GetValue<string>("billnumberid", "") == "-2", "期初数据不能查看原始单据！");
            UIUtils.CheckError(HashRowData.GetValue<string>("billnumberid", "") == "-3", "负库存不能查看原始单据！");
            ShowBillTraveler traveler = new ShowBillTraveler(EShowBillModel.AuditBill);
            traveler.ShowBill(Form.grid, 0);
        }
        #endregion 事件

        #region 构造函数
        public StockAgeAnalyseDetailAction(StockAgeAnalyseDetailForm form) : base(form) { }
        public StockAgeAnalyseDetailAction() { }
        #endregion 构造函数

        protected override StockAgeAnalyseDetailForm CreateForm()
        {
            return GamlReader.LoadForm<StockAgeAnalyseDetailForm>("Stock/StockAgeAnalyseDetail.gaml");
        }
    }
}
