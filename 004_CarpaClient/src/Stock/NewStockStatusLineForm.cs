/*
 * Binds a stock status grid with many commands to its action. Named controls go into fields, while
 * seven unnamed buttons and two items of the popup menu are fetched into locals only to attach
 * handlers. Form loading, three grid events, ten button clicks and two menu item clicks are each
 * routed to a handler on the action.
 */
namespace CarpaClient.Stock
{
    using System;
    using System.Windows;
    using System.Windows.Browser;
    using CarpaClient;
    using Carpa.Silverlight;
    using Galbenia.Windows.Controls;
    
    public class NewStockStatusLineForm : Form
    {
        /// <summary>
        /// Hidden fields carry values without a visible control. They and the other fields are null
        /// until InitializeAction assigns them.
        /// </summary>
        internal HiddenField strStockList;
        internal HiddenField startdate;
        internal HiddenField serialdate;
        internal HiddenField showzeroHd;
        internal HPanel HPanel;
        internal TextLabel strhint;
        internal TextLabel selectstype;
        internal XWGrid grid;
        internal XWPrintButton btnPrint;
        internal Button shownozero;
        internal Button showzero;
        internal PopupMenu DISDropDown;
        internal Button pcmxBtn;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction()
        {
            this.strStockList = this.GetControl<HiddenField>("strStockList");
            this.startdate = this.GetControl<HiddenField>("startdate");
            this.serialdate = this.GetControl<HiddenField>("serialdate");
            this.showzeroHd = this.GetControl<HiddenField>("showzeroHd");
            this.HPanel = this.GetControl<HPanel>("HPanel");
            this.strhint = this.GetControl<TextLabel>("strhint");
            this.selectstype = this.GetControl<TextLabel>("selectstype");
            this.grid = this.GetControl<XWGrid>("grid");
            this.btnPrint = this.GetControl<XWPrintButton>("btnPrint");
            // Lookups are interleaved with the named fields. The order does not matter as long as
            // every lookup precedes the subscriptions below.
            Button button1 = this.GetControl<Button>("__button1");
            this.shownozero = this.GetControl<Button>("shownozero");
            this.showzero = this.GetControl<Button>("showzero");
            Button button2 = this.GetControl<Button>("__button2");
            Button button3 = this.GetControl<Button>("__button3");
            Button button4 = this.GetControl<Button>("__button4");
            Button button5 = this.GetControl<Button>("__button5");
            // The popup menu is looked up before its two items, which are fetched by their own
            // generated names.
            this.DISDropDown = this.GetControl<PopupMenu>("DISDropDown");
            MenuItem menuItem1 = this.GetControl<MenuItem>("__menuItem1");
            MenuItem menuItem2 = this.GetControl<MenuItem>("__menuItem2");
            this.pcmxBtn = this.GetControl<Button>("pcmxBtn");
            Button button6 = this.GetControl<Button>("__button6");
            Button button7 = this.GetControl<Button>("__button7");
            NewStockStatusLineAction formAction = this.Action.As<NewStockStatusLineAction>();
            this.Loading += formAction.DoFormLoading;
            // doShowDetail is reached both by double-clicking a row and by clicking the fourth
            // unnamed button.
            this.grid.RowDoubleClick += formAction.doShowDetail;
            this.grid.RowMouseEnter += formAction.doRowMouseEnter;
            this.grid.RowRendering += formAction.doRending;
            button1.Click += formAction.doShowHint;
            // Showing and hiding zero rows use two buttons with two handlers rather than one
            // toggle.
            this.shownozero.Click += formAction.doShowNoZero;
            this.showzero.Click += formAction.doShowZero;
            button2.Click += formAction.doSort;
            button3.Click += formAction.doFilter;
            button4.Click += formAction.doShowDetail;
            button5.Click += formAction.doSelectStock;
            // Both menu items run the same doDistribute handler, whichever is clicked.
            menuItem1.Click += formAction.doDistribute;
            menuItem2.Click += formAction.doDistribute;
            this.pcmxBtn.Click += formAction.doPcMx;
            button6.Click += formAction.doPtypeQuery;
            button7.Click += formAction.doQuerySerial;
        }
        
        /// <summary>
        /// Empty; setup happens in InitializeAction.
        /// </summary>
        public NewStockStatusLineForm()
        {
        }
    }
}
