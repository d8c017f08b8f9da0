/*
 * Binds a bill list form to PullSignalBillAction. InitializeAction stores a BillType hidden field,
 * an XWGrid and seven command buttons in fields. It then wires the grid's row double-click and
 * cell rendering to the action, together with eight button clicks, each to a handler of its own.
 */
using System;
using Galbenia.Windows.Controls;
using CarpaClient.Controls;
using Carpa.Silverlight;
using System.Windows;

namespace CarpaClient.Stock
{
    public class PullSignalBillForm : Galbenia.Windows.Controls.Form
    {
        protected override void InitializeAction()
        {
            // BillType is a HiddenField and gets no handler here.
            this.BillType = base.GetControl<Galbenia.Windows.Controls.HiddenField>("BillType");
            this.grid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            // __button1 stays a local and runs doInput; the other seven buttons are also kept in
            // fields.
            Galbenia.Windows.Controls.Button button1 = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            this.Accept = base.GetControl<Galbenia.Windows.Controls.Button>("Accept");
            this.Rejected = base.GetControl<Galbenia.Windows.Controls.Button>("Rejected");
            this.Add = base.GetControl<Galbenia.Windows.Controls.Button>("Add");
            this.Modify = base.GetControl<Galbenia.Windows.Controls.Button>("Modify");
            this.Delete = base.GetControl<Galbenia.Windows.Controls.Button>("Delete");
            this.Invalid = base.GetControl<Galbenia.Windows.Controls.Button>("Invalid");
            this.ReInvalid = base.GetControl<Galbenia.Windows.Controls.Button>("ReInvalid");
            PullSignalBillAction action = (PullSignalBillAction)this.Action;
            this.grid.RowDoubleClick += new System.EventHandler(action.doRowDoubleClick);
            // CellRendering, unlike the RowRendering used on other grids, passes
            // DataGridCellRenderingEventArgs through the generic EventHandler<T>.
            this.grid.CellRendering += new System.EventHandler<Galbenia.Windows.Controls.DataGridCellRenderingEventArgs>(action.doCellRendering);
            button1.Click += new System.EventHandler(action.doInput);
            // Each command button has its own handler, so adding a button means adding both a
            // field lookup above and a subscription here.
            this.Accept.Click += new System.EventHandler(action.doAccept);
            this.Rejected.Click += new System.EventHandler(action.doRejected);
            this.Add.Click += new System.EventHandler(action.doAdd);
            this.Modify.Click += new System.EventHandler(action.doModify);
            this.Delete.Click += new System.EventHandler(action.doDelete);
            this.Invalid.Click += new System.EventHandler(action.doInvalid);
            this.ReInvalid.Click += new System.EventHandler(action.doReInvalid);
        }

        internal Galbenia.Windows.Controls.HiddenField BillType;

        internal Galbenia.Windows.Controls.XWGrid grid;

        internal Galbenia.Windows.Controls.Button Accept;

        internal Galbenia.Windows.Controls.Button Rejected;

        internal Galbenia.Windows.Controls.Button Add;

        internal Galbenia.Windows.Controls.Button Modify;

        internal Galbenia.Windows.Controls.Button Delete;

        internal Galbenia.Windows.Controls.Button Invalid;

        internal Galbenia.Windows.Controls.Button ReInvalid;
    }
}
