/*
 * Wires a bill query form to a BillDzCxAction. InitializeAction fills the fields from the form's
 * controls by name, then attaches handlers. The fields must be set first, because subscribing
 * through a field that is still null would throw. A row double-click and the query button both
 * open doShowBill, the search button refreshes the grid pager, and a third button runs doJsGc.
 */
using Carpa;
using Galbenia.Windows.Controls;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
namespace CarpaClient.Account
{
    public class BillDzCxForm : Galbenia.Windows.Controls.Form
    {
        internal Galbenia.Windows.Controls.HiddenField ntype;
        internal Galbenia.Windows.Controls.Label repLabel;
        internal Galbenia.Windows.Controls.Label startdate;
        internal Galbenia.Windows.Controls.Label enddate;
        internal CarpaClient.Controls.RFGrid grid;
        internal Galbenia.Windows.Controls.XWPrintButton btnPrint;
        internal Galbenia.Windows.Controls.ReportAction pringGrid;

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction()
        {
            this.ntype = base.GetControl<Galbenia.Windows.Controls.HiddenField>("ntype");
            this.repLabel = base.GetControl<Galbenia.Windows.Controls.Label>("repLabel");
            this.startdate = base.GetControl<Galbenia.Windows.Controls.Label>("startdate");
            this.enddate = base.GetControl<Galbenia.Windows.Controls.Label>("enddate");
            this.grid = base.GetControl<CarpaClient.Controls.RFGrid>("grid");
            this.btnPrint = base.GetControl<Galbenia.Windows.Controls.XWPrintButton>("btnPrint");
            // The labels, btnPrint and pringGrid get no handlers here. Being internal, they are
            // reachable from other classes in the assembly, such as the action.
            this.pringGrid = base.GetControl<Galbenia.Windows.Controls.ReportAction>("pringGrid");
            Galbenia.Windows.Controls.Button btnSearch = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            Galbenia.Windows.Controls.Button btnQuery = base.GetControl<Galbenia.Windows.Controls.Button>("__button2");
            Galbenia.Windows.Controls.Button btratefield = base.GetControl<Galbenia.Windows.Controls.Button>("__button3");

            // This is a direct cast: if the form's Action is of any other type, it throws
            // InvalidCastException before any handler is attached.
            BillDzCxAction _action = ((BillDzCxAction)(this.Action));

            this.Loading += _action.doFormLoading;
            this.grid.RowDoubleClick += _action.doShowBill;
            this.grid.RowMouseEnter += _action.doRowMouseEnter;
            btnSearch.Click += _action.doGridPagerRefresh;
            btnQuery.Click += _action.doShowBill;
            btratefield.Click += _action.doJsGc;
        }
    }
}
