/*
 * Binds a borrow/lend quantity list form: a time-range label, a grid, print and report controls, a
 * search button, previous and next layer buttons, and line and detail buttons. After the controls
 * are fetched by name into fields, the grid's double-click and Enter key and three of the buttons
 * are routed to separate methods of the form's BorrowLendQtyListAction.
 */
using CarpaClient.LendBorrow;
namespace SelneFen.LendBorrow
{
    using Galbenia.Windows.Controls;
    using System;
    using System.Diagnostics;
    using System.Runtime.CompilerServices;
    
    
    public class BorrowLendQtyListForm : Form
    {
        
        internal TextLabel TimeRange;
        
        internal XWGrid grid;

        internal XWPrintButton btnPrint;

        internal ReportAction acReport;

        internal Button btnSearch;

        internal XWPrevLayerButton btnPre;

        internal XWNextLayerButton btnNext;

        internal Button btnLine;

        internal Button btnDetail;
        
        [DebuggerNonUserCode()]
        protected override void InitializeAction()
        {

            this.TimeRange= this.GetControl<TextLabel>("TimeRange");

            this.grid= this.GetControl<XWGrid>("grid");

            this.btnPrint= this.GetControl<XWPrintButton>("btnPrint");

            this.acReport= this.GetControl<ReportAction>("acReport");

            this.btnSearch= this.GetControl<Button>("btnSearch");

            // btnPre, btnNext, btnPrint and acReport are only stored here, and none of them gets a
            // handler in this method.
            this.btnPre= this.GetControl<XWPrevLayerButton>("btnPre");

            this.btnNext= this.GetControl<XWNextLayerButton>("btnNext");

            this.btnLine= this.GetControl<Button>("btnLine");

            this.btnDetail= this.GetControl<Button>("btnDetail");
            // The cast throws InvalidCastException if Action is of another type.
            BorrowLendQtyListAction action = ((BorrowLendQtyListAction)(this.Action));

            this.grid.RowDoubleClick += new System.EventHandler(action.doRowDbClick);
            // RowEnterPress passes CancelEventArgs, so doRowEnterPress can set Cancel. The Enter
            // key and a double-click on a row run different handlers.
            this.grid.RowEnterPress += new System.EventHandler<System.ComponentModel.CancelEventArgs>(action.doRowEnterPress);
            this.btnSearch.Click += new System.EventHandler(action.doSearch);
            this.btnLine.Click += new System.EventHandler(action.doLine);
            this.btnDetail.Click += new System.EventHandler(action.doDetail);
        }
    }
}
