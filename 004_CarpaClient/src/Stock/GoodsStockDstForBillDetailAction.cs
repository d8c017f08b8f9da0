/*
 * Reports a goods stock distribution with a bill-level detail grid. Initialize may widen both the
 * branch and stock selectors, then hooks branch selection so that it clears groupidH. doStat
 * checks the date range and fetches the starting quantity from FzGetBefQty. It adds that quantity
 * and total to the page parameters, and may mask the total column for franchise operators before
 * reloading the grid. doShowBill opens the voucher of the selected row.
 */
using System;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using CarpaClient.Controls;
using CarpaClient.Selector;
using CarpaClient.vch;

namespace CarpaClient.Stock
{
    public class GoodsStockDstForBillDetailAction : PageAction<GoodsStockDstForBillDetailForm, CarpaServer.Stock.Proxy.GoodsStockDstForBillDetailServiceProxy>
    {
        public GoodsStockDstForBillDetailAction(GoodsStockDstForBillDetailForm form)
            : base(form)
        {
        }

        public GoodsStockDstForBillDetailAction()
        {
        }

        protected override GoodsStockDstForBillDetailForm CreateForm()
        {
            return GamlReader.LoadForm<GoodsStockDstForBillDetailForm>("Stock/GoodsStockDstForBillDetail.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
            // The (bool) cast unboxes, so ServerContext must hold a boolean under enableAllStocks.
            if ((bool) ServerContext["enableAllStocks"])
            {
                // The Branch and sKtype selectors both get operator id "00000".
                CarpaClient.Selector.SelectorUtils.SetSelectorOperatorId(Form.Branch, "00000");
                CarpaClient.Selector.SelectorUtils.SetSelectorOperatorId(Form.sKtype, "00000");
            }
            (Form.Branch.Selector as ReportSelector).AfterSelected = new SelectorAfterSelected(SelectorHandler);
        }

        /// <summary>
        /// Runs after a branch is picked. It empties groupidH so that a group id left from earlier
        /// is not sent with the new branch.
        /// </summary>
        public void SelectorHandler(object sender, EventArgs e, IHashObject selecteddata)
        {
            if (!string.IsNullOrEmpty(Form.groupidH.Value.ToString()))
            {
                Form.groupidH.Value = "";
            }
        }


        internal void doStat(object sender, EventArgs e)
        {
            if (Form.startdate.Value == null)
            {
                MessageBox.Show("请正确设置开始日期！");
                return;
            }
            if (Form.enddate.Value == null)
            {
                MessageBox.Show("请正确设置结束日期！");
                return;
            }
            if (Convert.ToDateTime(Form.startdate.Value) > Convert.ToDateTime(Form.enddate.Value))
            {
                MessageBox.Show("开始日期不能大于结束日期！");
                return;
            }
            var PageParams = Form.SaveData();
            var facts=Service.FzGetBefQty(PageParams);
            Form.CurrQty.Text = DecimalExt.toString(Convert.ToDecimal(facts.GetValue<double>("@dQty", 0)));
            PageParams["CurrQty"] = facts["@dQty"].ToString();
            PageParams["CurrTotal"] = facts["@dTotal"].ToString();

            // Masking applies only to franchise operators, and only when the server's ReplaceText
            // setting is empty. Otherwise the total column keeps whatever ReplaceText it already
            // had.
            if (AppUtils.IsJmOperator && ServerContext["ReplaceText"].ToString().Equals(""))
            {
                // For example, an operator of branch "001" who queries "002" sees "****" in the
                // total column. Querying "001" clears the mask again.
                if (!Form.Branch.Value.ToString().Equals(AppUtils.branchid))
                {
                     Form.grid.FindColumn("total").ReplaceText = "****";

                }
                else
                {
                     Form.grid.FindColumn("total").ReplaceText = "";
                }
            }            
            // The grid reloads with the dates, the branch, and the CurrQty and CurrTotal added
            // above.
            Form.grid.Pager.Refresh(PageParams);

            
        }

        internal void doShowBill(object sender, EventArgs e)
        {
            IHashObject rowdata = Form.grid.SelectedRowData;
			if (rowdata == null) return;
            if (rowdata == null) return;
            string voucherName = rowdata["vchtype"].ToString() ;
            // The (int) cast unboxes, so vchcode must be stored as a boxed int.
            int voucherNo = (int)rowdata["vchcode"];
            VchUtils_OperateBill.ShowBill(voucherName, voucherNo);
        }

        internal void doRowRendering(object sender, DataGridRowRenderingEventArgs e)
        {
            new ShowRowRenderingTraveler().ShowRowRendering(sender, e);
        }
  
    }
}
