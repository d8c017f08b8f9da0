/*
 * Drives a paged report of lend and borrow quantities, with its permission checks, row navigation
 * and the dialogs that open from the grid. The search dialog's Ok handler fills PageParams and
 * reloads the grid, and the line-select dialog later receives those PageParams. Double-click and
 * Enter both lead to the next level through btnNext, and only for rows that have children.
 */
using SelneFen.LendBorrow;
namespace CarpaClient.LendBorrow
{
    using System;
    using Carpa.Collections;
    using Carpa.Net;
    using Galbenia.Windows;
    using Galbenia.Windows.Common;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Controls.Primitives;
    using Galbenia.Windows.Gaml;
    using CarpaClient.Plug;
    using CarpaServer.LendBorrow.Proxy;
    
    public class BorrowLendQtyListAction : ReportBasePager<BorrowLendQtyListForm, BorrowLendQtyListServiceProxy>
    {
        
        public override void Initialize()
        {
            base.Initialize();
            // The detail button is shown or hidden once, at start-up, from the user's lend/borrow
            // detail permission.
            this.Form.btnDetail.IsVisible = Limit.LIMIT_LENDBORROW_DETAILS;
        }
        
        public override bool ExportLimit()
        {
            return Limit.LIMIT_STOCKREPORT_BORROWLESSPTYPESUMMARYLIST_EXPORT;
        }
        
        public override bool PrintLimit()
        {
            return Limit.LIMIT_STOCKREPORT_BORROWLESSPTYPESUMMARYLIST_PRINT;
        }
        
        public void doRowDbClick(object sender, EventArgs e)
        {
            IHashObject rowData = this.Form.grid.SelectedRowData;
            if (rowData == null)
            {
                return;
            }
            // The value of sonnum is compared as text, so only a row whose sonnum is exactly the
            // string "0" stays put. Any other value, such as "3", triggers btnNext.
            if (rowData["sonnum"].ToString() !="0")
            {
                this.Form.btnNext.DoClick();
            }
        }
        
        public void doSearch(object sender, EventArgs e)
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(BorrowLendQtyInputAction));
            // The flag notre is set to 1 before the input dialog runs.
            action.PageParams["notre"] = 1;
            action.ExecuteModal();
            // This handler takes the dialog's saved input and uses it three ways: it sets the time
            // label, it copies the input into this page's PageParams for later dialogs, and it
            // refreshes the grid.
            action.Form.Ok += delegate(object sender1, System.ComponentModel.CancelEventArgs e1)
            {
                IHashObject temp = action.Form.SaveData();
                this.Form.TimeRange.Text = "( " + temp.GetValue<string>("startdate", "") + " 至 " + temp.GetValue<string>("enddate", "") + " )";
                temp.CopyTo(this.PageParams);
                GridPagerRefresh.doGridPagerRefresh(temp, "", "", this.Form.grid);
            };
        }
        
        public void doLine(object sender, EventArgs e)
        {
            IHashObject rowData = this.Form.grid.SelectedRowData;
            if (rowData == null)
            {
                return;
            }
            PageAction action = ObjectFactory.Create<PageAction>(typeof(BorrowLendQtyLineSelectAction));
            // The line-select dialog receives this page's PageParams, which hold the last search
            // input. The fullname and typeid of the selected row are then added to them.
            action.PageParams = this.PageParams;
            action.PageParams["fullname"] = this.Form.grid.SelectedRowData["fullname"];
            action.PageParams["typeid"] = this.Form.grid.SelectedRowData["typeid"];
            action.ExecuteModal();			
        }
        
        public void doDetail(object sender, EventArgs e)
        {
            IHashObject rowData = this.Form.grid.SelectedRowData;
            if (rowData == null)
            {
                return;
            }
            PageAction one = ObjectFactory.Create<PageAction>(typeof(BorrowLendDetailedinputAction));
            one.PageParams["ptypeid"] = rowData["typeid"];
            // The name comes from typeid_fullname here, while doLine reads fullname.
            one.PageParams["pfullname"] = rowData["typeid_fullname"];
            // The dates come from ServerContext, not from the PageParams set by doSearch.
            one.PageParams["startdate"] = this.ServerContext["startdate"];
            one.PageParams["enddate"] = this.ServerContext["enddate"];
            one.ExecuteModal();
        }

        public void doRowEnterPress(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (this.Form.grid.SelectedRowData == null)
            {
                return;
            }
            IHashObject rowData = this.Form.grid.SelectedRowData;
            if (rowData == null)
            {
                return;
            }
            // This follows the same rule as doRowDbClick, so Enter and double-click behave the
            // same way.
            if (rowData["sonnum"].ToString() != "0")
            {
                this.Form.btnNext.DoClick();
            }
        }        
        
        public BorrowLendQtyListAction(BorrowLendQtyListForm form) : 
                base(form)
        {
        }
        
        public BorrowLendQtyListAction()
        {
        }
        
        protected override BorrowLendQtyListForm CreateForm()
        {
            return GamlReader.LoadForm<BorrowLendQtyListForm>("LendBorrow/BorrowLendQtyList.gaml");
        }
    }
}
