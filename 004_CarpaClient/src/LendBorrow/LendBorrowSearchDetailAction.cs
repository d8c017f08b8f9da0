/*
 * Shows a paged detail report for either lend or borrow records, chosen by the "type" page
 * parameter ("Lend" or anything else). The same parameter picks the grid layout, the export and
 * print permissions, and so on. doShowBill checks the per-bill-type view permission and then opens
 * the selected original bill.
 */
using System;

using Galbenia.Windows.Controls;
using Carpa.Collections;
using CarpaServer.LendBorrow.Proxy;
using CarpaClient.Common;
using Galbenia.Common;
using CarpaClient.Plug;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;

namespace CarpaClient.LendBorrow
{
    public class LendBorrowSearchDetailAction : ReportBasePager<LendBorrowSearchDetailForm, LendBorrowSearchDetailServiceProxy>
    {
        public LendBorrowSearchDetailAction(LendBorrowSearchDetailForm form) : base(form)
        {
        }

        public LendBorrowSearchDetailAction()
        {
        }

        protected override LendBorrowSearchDetailForm CreateForm()
        {
            return GamlReader.LoadForm<LendBorrowSearchDetailForm>("LendBorrow/LendBorrowSearchDetail.gaml");
        }

        public override void Initialize()
        {
            // Both flags are set before base.Initialize, so they are already in place when the
            // base setup runs.
            this.CsShowDetail = true;
            this.CsShowIndex = true;
            base.Initialize();
            this.Form.grid.FindColumn("stypeid").IsVisible = SysData.IfSType;
            // ConfigID 1 selects the lend layout. Every other "type" value gets layout 2.
            this.Form.grid.ConfigID = base.PageParams.GetValue<string>("type") == "Lend" ? 1 : 2;
        }

        public override bool ExportLimit()
        {
            return base.PageParams.GetValue<string>("type") == "Lend" ? Limit.LIMIT_LEND_SEARCH_EXPORT : Limit.LIMIT_BORROW_SEARCH_EXPORT;
        }

        public override bool PrintLimit()
        {
            return base.PageParams.GetValue<string>("type") == "Lend" ? Limit.LIMIT_LEND_SEARCH_PRINT : Limit.LIMIT_BORROW_SEARCH_PRINT;
        }

        public void doShowBill(object sender, EventArgs e)
        {
            IHashObject row = this.Form.grid.SelectedRowData;
            if (null == row) return;

            string billtype = row["billtype"].ToString();
            // The permission checks run only for non-empty rows. Each matching bill type that
            // lacks its query permission reports the error through UIUtils.CheckError.
            if( row.Count != 0 )
            {
                if (billtype == "87" && !Limit.LIMIT_LEND_QUERY) UIUtils.CheckError(true, "您没有查看该原始单据的权限！");
                if (billtype == "88" && !Limit.LIMIT_LENDBACK_QUERY) UIUtils.CheckError(true, "您没有查看该原始单据的权限！");
                if (billtype == "71" && !Limit.LIMIT_BORROW_QUERY) UIUtils.CheckError(true, "您没有查看该原始单据的权限！");
                if (billtype == "72" && !Limit.LIMIT_BORROWBACK_QUERY) UIUtils.CheckError(true, "您没有查看该原始单据的权限！");
            }
            // The bill is opened in audit mode from the grid's current selection.
            new ShowBillTraveler(EShowBillModel.AuditBill).ShowBill(this.Form.grid, 0);
        }

        internal void doRowRendering(object sender, DataGridRowRenderingEventArgs e)
        {
            new ShowRowRenderingTraveler().ShowRowRendering(sender, e);
        }
    }

}
