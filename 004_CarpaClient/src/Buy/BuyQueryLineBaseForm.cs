/*
 * Wires a unit drop-down, a grid, a print button and three plain buttons to
 * BuyQueryLineBaseAction. A change in the unit drop-down calls onChangeSelected, and grid hover
 * goes to doRowMouseEnter. Details can be shown both by NonNextLayerDoubleClick on the grid and by
 * the third button, which share doShowDetail.
 */
#pragma warning disable 1591

namespace CarpaClient.Buy
{
    
    
    /// <summary>
    /// BuyQueryLineBaseForm
    /// </summary>
    public class BuyQueryLineBaseForm : Galbenia.Windows.Controls.Form
    {
        
        #pragma warning disable 0169, 1591
        
        #line 6 "Buy/BuyQueryLineBaseForm.xwt"
        internal Galbenia.Windows.Controls.HPanel HPanel;
        #line default
        #line hidden
        
        #line 8 "Buy/BuyQueryLineBaseForm.xwt"
        /// <summary>
        /// unit is the only editor with a handler; its Change event calls onChangeSelected.
        /// </summary>
        internal Galbenia.Windows.Controls.DropDownEdit unit;
        #line default
        #line hidden
        
        #line 17 "Buy/BuyQueryLineBaseForm.xwt"
        internal Galbenia.Windows.Controls.XWGrid grid;
        #line default
        #line hidden
        
        #line 34 "Buy/BuyQueryLineBaseForm.xwt"
        /// <summary>
        /// btnPrint, printPannel and HPanel are fetched but receive no handler in this method.
        /// </summary>
        internal Galbenia.Windows.Controls.XWPrintButton btnPrint;
        #line default
        #line hidden
        
        #line 35 "Buy/BuyQueryLineBaseForm.xwt"
        internal Galbenia.Windows.Controls.HSpacer printPannel;
        
        #pragma warning restore 0169, 1591
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction()
        {
            this.HPanel = this.GetControl<Galbenia.Windows.Controls.HPanel>("HPanel");
            this.unit = this.GetControl<Galbenia.Windows.Controls.DropDownEdit>("unit");
            this.grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            this.btnPrint = this.GetControl<Galbenia.Windows.Controls.XWPrintButton>("btnPrint");
            this.printPannel = this.GetControl<Galbenia.Windows.Controls.HSpacer>("printPannel");
            // The three buttons are locals. Their Click subscriptions, in order doQueryCond,
            // doOrder and doShowDetail, remain after the method returns.
            Galbenia.Windows.Controls.Button __button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            Galbenia.Windows.Controls.Button __button2 = this.GetControl<Galbenia.Windows.Controls.Button>("__button2");
            Galbenia.Windows.Controls.Button __button3 = this.GetControl<Galbenia.Windows.Controls.Button>("__button3");
            global::CarpaClient.Buy.BuyQueryLineBaseAction action = ((global::CarpaClient.Buy.BuyQueryLineBaseAction)(this.Action));
            this.unit.Change += new System.EventHandler(action.onChangeSelected);
            // NonNextLayerDoubleClick, not a plain row double-click, triggers doShowDetail; the
            // third button below calls the same method.
            this.grid.NonNextLayerDoubleClick += new System.EventHandler(action.doShowDetail);
            this.grid.RowMouseEnter += new System.EventHandler<Galbenia.Windows.Controls.DataGridRowMouseEnterEventArgs>(action.doRowMouseEnter);
            __button1.Click += new System.EventHandler(action.doQueryCond);
            __button2.Click += new System.EventHandler(action.doOrder);
            __button3.Click += new System.EventHandler(action.doShowDetail);
        }
        
        /// <summary>
        /// The constructor does no setup; all lookup and wiring happen in InitializeAction.
        /// </summary>
        public BuyQueryLineBaseForm()
        {
        }
    }
}

#pragma warning restore 1591
