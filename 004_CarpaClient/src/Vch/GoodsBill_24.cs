using System;
using Galbenia.Windows.Controls;

namespace CarpaClient.vch
{
    /// <summary>
    /// 销售退换货单（VchConfig: "24"）。
    /// Grid holds the goods taken back and Grid2 the goods given in exchange; the form's DiffQty and
    /// DiffTotal labels show Grid2 less Grid, which the bill's print reads (GoodsBillBase.doGetReportMasterData).
    /// </summary>
    public class GoodsBill_24 : GoodsBillBase
    {
        public GoodsBill_24(GoodsBillForm InBillForm, CarpaServer.vch.Proxy.GoodsBillServiceProxy InBillService)
            : base(InBillForm, InBillService)
        {
            _BillForm.Grid.SummaryChanged += GridSummaryChanged;
            _BillForm.Grid2.SummaryChanged += GridSummaryChanged;
        }

        /// <summary>
        /// 换货差额：换出商品合计减去退回商品合计（数量、金额）
        /// </summary>
        public void GridSummaryChanged(object sender, EventArgs e)
        {
            Label diffQty = _BillForm.FindControl<Label>("DiffQty");
            if (diffQty != null)
            {
                decimal qty = (_BillForm.Grid2.Columns["qty"].SummaryValue ?? 0) - (_BillForm.Grid.Columns["qty"].SummaryValue ?? 0);
                diffQty.Text = System.Math.Round(qty, AppUtils.Pub_Qty).ToString();
            }

            Label diffTotal = _BillForm.FindControl<Label>("DiffTotal");
            if (diffTotal != null)
            {
                decimal total = (_BillForm.Grid2.Columns[_BillIndexTotalFieldName].SummaryValue ?? 0) - (_BillForm.Grid.Columns[_BillIndexTotalFieldName].SummaryValue ?? 0);
                diffTotal.Text = System.Math.Round(total, AppUtils.Pub_Total).ToString();
            }
        }
    }
}
