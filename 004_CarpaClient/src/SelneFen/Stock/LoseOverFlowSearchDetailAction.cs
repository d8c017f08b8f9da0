using System;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Stock.Proxy;
using CarpaClient;

// Written for the drill-down of LoseOverFlowSearchAction (the loss and surplus bills of one product,
// LoseOverFlowSearchDetailService's pager) and its form, after InOutStockTotalDetailAction.

namespace SelneFen.Stock
{
    /// <summary>
    /// 报损报溢明细查询: the bills of the product chosen on the summary page, with the amounts
    /// masked as there for users without the cost-price right.
    /// </summary>
    public class LoseOverFlowSearchDetailAction : ReportBasePager<LoseOverFlowSearchDetailForm, LoseOverFlowSearchDetailServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            Form.grid.Columns["losetotal"].ReplaceText = CarpaClient.Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
            Form.grid.Columns["overflowtotal"].ReplaceText = CarpaClient.Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
        }

        public override bool ExportLimit()
        {
            return CarpaClient.Limit.LIMIT_LOSTOVERFLOW_GATHER_SEARCH_EXPORT;
        }

        public override bool PrintLimit()
        {
            return CarpaClient.Limit.LIMIT_LOSTOVERFLOW_GATHER_SEARCH_PRINT;
        }

        /// <summary>
        /// 双击行：显示单据
        /// </summary>
        public void doDbclick(object sender, EventArgs e)
        {
            doShowBill(sender, e);
        }

        /// <summary>
        /// 显示单据
        /// </summary>
        public void doShowBill(object sender, EventArgs e)
        {
            new ShowBillTraveler(EShowBillModel.AuditBill).ShowBill(this.Form.grid, 0);
        }

        //行绘制时
        public void doRowRendering(object sender, DataGridRowRenderingEventArgs e)
        {
            new ShowRowRenderingTraveler().ShowRowRendering(sender, e);
        }

        public LoseOverFlowSearchDetailAction(LoseOverFlowSearchDetailForm form)
            : base(form)
        {
        }

        public LoseOverFlowSearchDetailAction()
        {
        }

        protected override LoseOverFlowSearchDetailForm CreateForm()
        {
            return GamlReader.LoadForm<LoseOverFlowSearchDetailForm>("Stock/LoseOverFlowSearchDetail.gaml");
        }
    }
}
