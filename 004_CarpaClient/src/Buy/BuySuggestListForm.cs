/*
 * Wires a form's controls to a BuySuggestListAction. InitializeAction fetches each control by name
 * through GetControl and stores most of them in internal fields. It then casts the form's Action
 * to BuySuggestListAction and subscribes its methods to two button clicks, the grid's row-deletion
 * event, a number column's change event and two save buttons. All lookups run before any
 * subscription, because each handler is attached to the object GetControl returned.
 */
using System;
using System.Windows;
using System.Windows.Browser;
using System.Windows.Controls.Primitives;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using CarpaClient.Common;
using CarpaClient.Controls;
using Carpa;

namespace CarpaClient.Buy
{
    public class BuySuggestListForm : Form
    {

        internal DateEdit startDate;
        internal DateEdit endDate;
        internal XWSelectorEdit Branch;
        internal XWSelectorEdit sKtype;
        internal XWSelectorEdit rBtype;
        internal XWSelectorEdit mPtype;
        internal XWSelectorEdit sOtype1;
        internal XWSelectorEdit sOtype2;
        internal CheckBoxList saleType;
        internal XWGrid grid;
        internal Button btnSaveGongshi;
        internal Button btnSaveOrder;


        /// <summary>
        /// DebuggerNonUserCode makes the debugger, with Just My Code on, pass through this method
        /// without stopping, so breakpoints belong in the action's handlers.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction()
        {
            this.startDate  = this.GetControl<DateEdit>("startDate");
            this.endDate  = this.GetControl<DateEdit>("endDate");
            this.Branch  = this.GetControl<XWSelectorEdit>("Branch");
            this.sKtype  = this.GetControl<XWSelectorEdit>("sKtype");
            this.rBtype  = this.GetControl<XWSelectorEdit>("rBtype");
            this.mPtype  = this.GetControl<XWSelectorEdit>("mPtype");
            this.sOtype1  = this.GetControl<XWSelectorEdit>("sOtype1");
            this.sOtype2  = this.GetControl<XWSelectorEdit>("sOtype2");
            this.saleType  = this.GetControl<CheckBoxList>("saleType");
            // __button1 and __button2 are held only in locals. After this method returns, the form
            // keeps no reference to them, so their Click subscriptions are the only link to them.
            Galbenia.Windows.Controls.Button button1 = this.GetControl<Button>("__button1");
            Galbenia.Windows.Controls.Button button2 = this.GetControl<Button>("__button2");
            this.grid  = this.GetControl<XWGrid>("grid");
            // The column is fetched by its own name rather than through the grid field. Its Change
            // event is the only column-level hook on this form.
            Galbenia.Windows.Controls.XWNumberColumn xWNumberColumn1 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍grid卍xWNumberColumn1");
            this.btnSaveGongshi  = this.GetControl<Button>("btnSaveGongshi");
            this.btnSaveOrder  = this.GetControl<Button>("btnSaveOrder");
            // The cast throws InvalidCastException if Action is any other type, and then no
            // handler is attached.
            BuySuggestListAction action = (BuySuggestListAction) this.Action;
button1.Click += new System.EventHandler(action.doTest);
button2.Click += new System.EventHandler(action.doSearch);
// SelectedRowDeleting passes CancelEventArgs, whose Cancel flag SelectedRowDeleting can set.
this.grid.SelectedRowDeleting += new System.EventHandler<System.ComponentModel.CancelEventArgs>(action.SelectedRowDeleting);
xWNumberColumn1.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doDzqxlChange);
this.btnSaveGongshi.Click += new System.EventHandler(action.doGongshi);
this.btnSaveOrder.Click += new System.EventHandler(action.doSaveOrder);
        }

    }
}
