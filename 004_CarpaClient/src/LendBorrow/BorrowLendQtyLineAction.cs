/*
 * Drives a paged report of lent and borrowed quantities. Initialize gates the detail button by
 * permission. doSearch reruns the query input page and refreshes the grid with what it saved.
 * doDetail opens a detail query for the selected row. Search values are kept in this page's
 * PageParams, while the detail date range is read from ServerContext.
 */
using System;
using System.Windows.Controls;
using Galbenia.Windows;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Carpa.Collections;
using Galbenia.Windows.Gaml;
using CarpaClient.Plug;

namespace CarpaClient.LendBorrow
{
    /// <summary>
    /// 借出借入数量统计表
    /// </summary>
    public class BorrowLendQtyLineAction : ReportBasePager<BorrowLendQtyLineForm, CarpaServer.LendBorrow.Proxy.BorrowLendQtyLineServiceProxy>
    {

        public override void Initialize()
        {
            base.Initialize();
            // The detail button is shown only when Limit.LIMIT_LENDBORROW_DETAILS is true, so
            // doDetail can only be reached with that permission.
            Form.btnDetail.IsVisible = Limit.LIMIT_LENDBORROW_DETAILS;
        }

        /// <summary>
        /// Export permission comes straight from a Limit flag, and PrintLimit below works the same
        /// way.
        /// </summary>
        public override bool ExportLimit()
        {
            return Limit.LIMIT_STOCKREPORT_BORROWLESSPTYPESUMMARYLIST_EXPORT;
        }

        public override bool PrintLimit()
        {
            return Limit.LIMIT_STOCKREPORT_BORROWLESSPTYPESUMMARYLIST_PRINT;
        }

        public void doSearch(System.Object sender, System.EventArgs e)
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(BorrowLendQtyInputAction));
            action.PageParams["notre"] = 1;//表示刷新不执行
            action.ExecuteModal();
            // On Ok, the input page's saved values are copied into this page's PageParams and used
            // to refresh the grid, with empty strings for the second and third arguments.
            action.Form.Ok += delegate(object sender1, System.ComponentModel.CancelEventArgs e1)
            {
                IHashObject old = action.Form.SaveData();
                old.CopyTo(PageParams);
                GridPagerRefresh.doGridPagerRefresh(old, "", "", Form.grid);
            };
        }
        public void doDetail(System.Object sender, System.EventArgs e)
        {
            IHashObject hashObject = Form.grid.SelectedRowData;
            // If no row is selected, nothing opens.
            if (hashObject == null) return;

            PageAction action = ObjectFactory.Create<PageAction>(typeof(BorrowLendDetailedinputAction));
            // Row keys are renamed for the detail page: typeid becomes ptypeid and typeid_fullname
            // becomes pfullname.
            action.PageParams["ptypeid"] = hashObject["typeid"];
            action.PageParams["pfullname"] = hashObject["typeid_fullname"];
            // The date range comes from ServerContext, not from the PageParams that doSearch
            // updates.
            action.PageParams["startdate"] = ServerContext["startdate"];
            action.PageParams["enddate"] = ServerContext["enddate"];
            action.ExecuteModal();

        }

        internal void doRowEnterPress(object sender, System.ComponentModel.CancelEventArgs e)
        {
        }            

        internal void doRowDbClick(System.Object sender, System.EventArgs e)
        {
        }

        public BorrowLendQtyLineAction(BorrowLendQtyLineForm form)
            : base(form)
        {
        }

        public BorrowLendQtyLineAction()
        {
        }

        protected override BorrowLendQtyLineForm CreateForm()
        {
            BorrowLendQtyLineForm form = GamlReader.LoadForm<BorrowLendQtyLineForm>("LendBorrow/BorrowLendQtyLine.gaml");
            return form;
        }
    }
}
