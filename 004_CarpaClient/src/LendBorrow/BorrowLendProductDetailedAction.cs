/*
 * A paged borrow/lend product detail report. Initialize fills the header labels from the page
 * parameters and shows or hides the branch field by the system setting. Export and print are each
 * allowed by one limit flag. Opening a row's bill first checks a permission for that bill type.
 * Refresh opens a date-range input dialog and reloads the grid from what that dialog saves.
 */
using System;
using Galbenia.Windows.Controls;
using CarpaServer.LendBorrow.Proxy;
using Carpa.Net;
using Galbenia.Windows.Gaml;
using Carpa.Collections;
using Galbenia.Windows.Common;
using CarpaClient.Plug;

namespace CarpaClient.LendBorrow
{
    public class BorrowLendProductDetailedAction : ReportBasePager<BorrowLendProductDetailedForm,BorrowLendProductDetailedServiceProxy>
    {
        public override void Initialize()
        {
            // These flags are set before base.Initialize so the base pager can read them while it
            // sets itself up.
            CsShowIndex = true;
            CsShowDetail = true;
            base.Initialize();    
            // An empty sfullname shows a fixed caption instead of a blank label.
            Form.stype.Text = PageParams["sfullname"].ToString() == "" ? "所辖分支机构" : PageParams["sfullname"].ToString();
            // The stype label and the stypeid grid column are both shown or hidden by the same
            // SysData.IfSType flag.
            Form.stype.IsVisible = SysData.IfSType;
            Form.grid.Columns["stypeid"].IsVisible = SysData.IfSType;
            Form.lblDate2.Text = "从" + PageParams["startdate"] + "到" + PageParams["enddate"];
        }

        public override bool ExportLimit()
        {
            return Limit.LIMIT_STOCKREPORT_BORROWLESSPTYPESUMMARYLIST_EXPORT;
        }

        public override bool PrintLimit()
        {
            return Limit.LIMIT_STOCKREPORT_BORROWLESSPTYPESUMMARYLIST_PRINT;
        }

        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            new SetTipDetailTraveler().Set(sender, e);
        }

        public void doShowBill(object sender, EventArgs e)
        {
            IHashObject iho = Form.grid.SelectedRowData;
            // Nothing happens when no row is selected.
            if (iho == null)
                return;
            string billtype = iho["billtype"].ToString();
            // Each of the four bill type codes is checked against its own query limit. Any other
            // bill type goes straight to ShowBill with no check.
            if (billtype == "87" && !Limit.LIMIT_LEND_QUERY)
                UIUtils.CheckError(true, "您没有查看该原始单据的权限！");
            if (billtype == "88" && !Limit.LIMIT_LENDBACK_QUERY)
                UIUtils.CheckError(true, "您没有查看该原始单据的权限！");
            if (billtype == "71" && !Limit.LIMIT_BORROW_QUERY)
                UIUtils.CheckError(true, "您没有查看该原始单据的权限！");
            if (billtype == "72" && !Limit.LIMIT_BORROWBACK_QUERY)
                UIUtils.CheckError(true, "您没有查看该原始单据的权限！");
            new ShowBillTraveler(EShowBillModel.AuditBill).ShowBill(Form.grid, 0);
        }


        public void doGridPagerRefresh(object sender, EventArgs e)
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(BorrowLendDetailedinputAction));
            // The current date range is passed on so the dialog opens with the values this report
            // was last run with.
            action.PageParams["startdate"] = this.PageParams["startdate"];
            action.PageParams["enddate"] = this.PageParams["enddate"];
            action.PageParams["notre"] = 1;
            action.ExecuteModal();
            // When the dialog's Ok fires, this handler reads its SaveData, rewrites the date and
            // branch labels, and reloads the grid with that data.
            action.Form.Ok += (sender1, e1) =>
            {
                IHashObject saveData = action.Form.SaveData();
                Form.lblDate2.Text ="从"+ saveData["startdate"]+"到"+saveData["enddate"];
                // Unlike Initialize, an empty or missing sfullname leaves the label blank here,
                // with no fallback caption.
                Form.stype.Text = saveData.GetValue<string>("sfullname","");
                GridPagerRefresh.doGridPagerRefresh(saveData,null, null, Form.grid);
            };
        }

        public void doRowRendering(object sender, DataGridRowRenderingEventArgs e)
        {
            new ShowRowRenderingTraveler().ShowRowRendering(sender, e);
        }

        public BorrowLendProductDetailedAction(BorrowLendProductDetailedForm form) : base(form) { }

        public BorrowLendProductDetailedAction() { }

        protected override BorrowLendProductDetailedForm CreateForm()
        {
            return GamlReader.LoadForm<BorrowLendProductDetailedForm>("LendBorrow/BorrowLendProductDetailed.gaml");
        }
    }
}
