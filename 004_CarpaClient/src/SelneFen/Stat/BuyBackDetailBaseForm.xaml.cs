/*
 * Connects the buy-back detail form to a BuyBackDetailBaseAction. InitializeAction first stores
 * nine controls, found by name, in the fields of the partial class. It then subscribes the
 * action's handlers to four grid events (row double-click, mouse enter, row rendering and after
 * data bind), to three button clicks and to the form's Loading event. The lookups come first
 * because the grid subscriptions dereference the grid field.
 */
using CarpaClient.Stat;
using System;
using System.Windows.Controls;
using Galbenia.Windows.Controls;
using SelneFen.Controls;

namespace SelneFen.Stat
{
    public partial class BuyBackDetailBaseForm : Form
    {
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction()
        {
            this.llable = this.GetControl<Galbenia.Windows.Controls.Label>("llable");
            this.startdate = this.GetControl<Galbenia.Windows.Controls.Label>("startdate");
            this.enddate = this.GetControl<Galbenia.Windows.Controls.Label>("enddate");
            this.grid = this.GetControl<CarpaClient.Controls.RFGrid>("grid");
            // btnPrint and printPannel are stored here but get no handler in this method.
            this.btnPrint = this.GetControl<Galbenia.Windows.Controls.XWPrintButton>("btnPrint");
            this.printPannel = this.GetControl<Galbenia.Windows.Controls.HSpacer>("printPannel");
            this.btnRed = this.GetControl<Galbenia.Windows.Controls.Button>("btnRed");
            this.btnShowBill = this.GetControl<Galbenia.Windows.Controls.Button>("btnShowBill");
            this.btnFilter = this.GetControl<Galbenia.Windows.Controls.Button>("btnFilter");
            BuyBackDetailBaseAction __action = (BuyBackDetailBaseAction)Action;
            // A row double-click here and a click on btnShowBill further down both go to
            // doShowBill, so the two paths share one handler and its behaviour.
            this.grid.RowDoubleClick += new System.EventHandler(__action.doShowBill);
            this.grid.RowMouseEnter += new System.EventHandler<DataGridRowMouseEnterEventArgs>(__action.doRowMouseEnter);
            this.grid.RowRendering += new System.EventHandler<DataGridRowRenderingEventArgs>(__action.doRowRendering);
            this.grid.AfterDataBind += new System.EventHandler(__action.doAfterDataBind);
            this.GetControl<Galbenia.Windows.Controls.Button>("btnRed").Click += new EventHandler(__action.doRed);
            this.GetControl<Galbenia.Windows.Controls.Button>("btnShowBill").Click += new EventHandler(__action.doShowBill);
            this.GetControl<Galbenia.Windows.Controls.Button>("btnFilter").Click += new EventHandler(__action.doFilter);
            this.Loading += new EventHandler(__action.doLoading);
        }
    }
}
