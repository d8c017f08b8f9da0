/*
 * Report page that shows two grids, gridaccount and gridfact, for the date range, warehouse and
 * branch passed in through PageParams. Initialize sets CsShowIndex and CsShowDetail, runs the base
 * pager setup, then fills the header labels from those parameters. Each grid has its own hover-tip
 * handler, row-rendering handler and bill button. The handlers hand their work to
 * SetTipDetailTraveler, ShowRowRenderingTraveler and ShowBillTraveler. Export and print are
 * allowed only under the storage reconciliation detail limits.
 */
using System;

using Carpa.Collections;
using Carpa.Net;
using Galbenia.Common;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Controls;
using CarpaClient.Plug;


namespace CarpaClient.Stock
{
    public class FactAccountStockDifferenceDetailAction : ReportBasePager<FactAccountStockDifferenceDetailForm, CarpaServer.Stock.Proxy.FactAccountStockDifferenceDetailServiceProxy>
    {
        public override void Initialize()
        {
            CsShowIndex = true;
            CsShowDetail = true;
            base.Initialize();
            Form.startdate.Text = PageParams["startdate"].ToString();
            Form.enddate.Text = PageParams["enddate"].ToString();
            // An empty ktypeid shows the fixed label for the user's own warehouses, 所辖仓库（当前). Any
            // other value shows the warehouse name taken from kfullname.
            Form.stocklb.Text = PageParams["ktypeid"].ToString() == "" ? "所辖仓库（当前)" : PageParams["kfullname"].ToString();
            // The branch label is set only when branches are on (SysData.IfSType). An empty
            // stypeid shows the all-branches text; otherwise sfullname is wrapped in the branch
            // prefix and the (current) suffix.
            if (SysData.IfSType) Form.selectstype.Text = PageParams["stypeid"].ToString() == "" ? "（所查分支机构:全部）" : "（所查分支机构:" + PageParams["sfullname"].ToString() + "（当前））";
        }

        public override bool ExportLimit()
        {
            return Limit.LIMIT_STORAGE_RECONCILIATIONDETAILS_EXPORT;
        }

        public override bool PrintLimit()
        {
            return Limit.LIMIT_STORAGE_RECONCILIATIONDETAILS_PRINT;
        }

        internal void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            var traveler = new SetTipDetailTraveler{};
            traveler.Set(sender, e);
        }

        //台账单据按钮
        public void doShowBill(object sender, EventArgs e)
        {
            var rowData = Form.gridaccount.SelectedRowData;
            if (rowData == null)
                return;


            // A btypeid of "****" goes with rows whose counterpart unit is outside the user's
            // multi-level rights, so the error is raised before ShowBill is reached.
            if(rowData["btypeid"].ToString()=="****")
                UIUtils.CheckError(true, "您没有本单据中往来单位的多级权限范围，不允许打开查看！");

            // The bill is opened in audit-bill mode from this grid's selected row. doShowBillFact
            // does the same for gridfact.
            var traveler = new ShowBillTraveler(EShowBillModel.AuditBill);
            traveler.ShowBill(Form.gridaccount, 0);
        }

        //库存单据按钮
        public void doShowBillFact(object sender, EventArgs e)
        {
            var rowData = Form.gridfact.SelectedRowData;
            if (rowData == null)
                return;

            if (rowData["btypeid"].ToString() == "****")
                UIUtils.CheckError(true, "您没有本单据中往来单位的多级权限范围，不允许打开查看！");
            var traveler = new ShowBillTraveler(EShowBillModel.AuditBill);
            traveler.ShowBill(Form.gridfact, 0);
        }

        public void doRowMouseEnterFact(object sender, DataGridRowMouseEnterEventArgs e)
        {
            var traveler = new SetTipDetailTraveler{};
            traveler.Set(sender, e);
        }

        //回车触发行改变颜色
        public void doRowRendering(object sender, DataGridRowRenderingEventArgs e)//回车触发行改变颜色
        {
            var traveler = new ShowRowRenderingTraveler { };
            traveler.ShowRowRendering(sender, e);
        }

        /// <summary>
        /// Same rendering traveler as doRowRendering, wired to the fact grid, so both grids colour
        /// rows alike.
        /// </summary>
        public void doRowRenderingFact(object sender, DataGridRowRenderingEventArgs e)
        {
            var traveler = new ShowRowRenderingTraveler { };
            traveler.ShowRowRendering(sender, e);
        }



		public FactAccountStockDifferenceDetailAction(FactAccountStockDifferenceDetailForm form)
			: base(form)
		{
		}

		public FactAccountStockDifferenceDetailAction()
		{
		}

		protected override FactAccountStockDifferenceDetailForm CreateForm()
		{
			return GamlReader.LoadForm<FactAccountStockDifferenceDetailForm>("Stock/FactAccountStockDifferenceDetail.gaml");
		}
	}
}
