/*
 * Prepares a report list form and hands its user-facing events to a SendGoodsStatListAction.
 * Labels, the unit dropdown, the grid, the print button, the report action and the toolbar buttons
 * are first resolved from named controls. The form's Loading event then goes to doFormLoading and
 * unit changes go to doonchange. The grid reports row hover, row rendering and double-clicks on
 * rows without a next layer, and the pager, filter and line buttons each call their own handler.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using Carpa.Silverlight.Framework;
namespace CarpaClient.Stat
{
    public class SendGoodsStatListForm : Form
    {
        internal Galbenia.Windows.Controls.Label lblReport;
        internal Galbenia.Windows.Controls.HPanel SaleH;
        internal Galbenia.Windows.Controls.Label lbldata;
        internal Galbenia.Windows.Controls.DropDownEdit unit;
        internal Galbenia.Windows.Controls.XWGrid grid;
        internal Galbenia.Windows.Controls.XWPrintButton btnPrint;
        internal Galbenia.Windows.Controls.ReportAction tReport;
        internal Galbenia.Windows.Controls.HSpacer printPannel;
        internal Galbenia.Windows.Controls.Button btnFilterBill;
        internal Galbenia.Windows.Controls.Button btnLine;
        internal Galbenia.Windows.Controls.Button btnMx;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            lblReport = base.GetControl<Galbenia.Windows.Controls.Label>("lblReport");
            SaleH = base.GetControl<Galbenia.Windows.Controls.HPanel>("SaleH");
            lbldata = base.GetControl<Galbenia.Windows.Controls.Label>("lbldata");
            unit = base.GetControl<Galbenia.Windows.Controls.DropDownEdit>("unit");
            grid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            btnPrint = base.GetControl<Galbenia.Windows.Controls.XWPrintButton>("btnPrint");
            tReport = base.GetControl<Galbenia.Windows.Controls.ReportAction>("tReport");
            printPannel = base.GetControl<Galbenia.Windows.Controls.HSpacer>("printPannel");
            // "__button1" is looked up in the middle of the field lookups but kept in a local; its
            // Click later triggers doGridPagerRefresh.
            Galbenia.Windows.Controls.Button button1 = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            btnFilterBill = base.GetControl<Galbenia.Windows.Controls.Button>("btnFilterBill");
            btnLine = base.GetControl<Galbenia.Windows.Controls.Button>("btnLine");
            btnMx = base.GetControl<Galbenia.Windows.Controls.Button>("btnMx");
            SendGoodsStatListAction action = (SendGoodsStatListAction)base.Action;
            // The Loading handler is attached inside InitializeAction, so doFormLoading runs only
            // for Loading events raised after this line.
            base.Loading += action.doFormLoading;
            unit.Change += action.doonchange;
            grid.RowMouseEnter += action.doRowMouseEnter;
            grid.NonNextLayerDoubleClick += action.doShowDetail;
            grid.RowRendering += action.doRending;
            button1.Click += action.doGridPagerRefresh;
            btnFilterBill.Click += action.doFilter;
            btnLine.Click += action.doShowLine;
            // btnMx shares doShowDetail with the grid's NonNextLayerDoubleClick, so any change to
            // that handler affects both the button and the double-click path.
            btnMx.Click += action.doShowDetail;
        }

        /// <summary>
        /// The constructor does nothing; all control lookup and event wiring happen in
        /// InitializeAction.
        /// </summary>
        public SendGoodsStatListForm()
        {
        }
    }
}
