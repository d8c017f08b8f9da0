/*
 * Binds a two-grid detail form to its action. Labels and text labels are looked up by name, and
 * each grid's double-click, hover and row rendering events go to a separate set of three handlers.
 */
namespace CarpaClient.Stock
{
    using System;
    using System.Windows;
    using System.Windows.Browser;
    using CarpaClient;
    using Carpa.Silverlight;
    using Galbenia.Windows.Controls;
    
    public class FactAccountStockDifferenceDetailForm : Form
    {
        internal Label startdate;
        internal Label enddate;
        internal TextLabel selectstype;
        internal TextLabel stocklb;
        internal XWGrid gridfact;
        internal XWGrid gridaccount;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction()
        {
            this.startdate = this.GetControl<Label>("startdate");
            this.enddate = this.GetControl<Label>("enddate");
            this.selectstype = this.GetControl<TextLabel>("selectstype");
            this.stocklb = this.GetControl<TextLabel>("stocklb");
            this.gridfact = this.GetControl<XWGrid>("gridfact");
            this.gridaccount = this.GetControl<XWGrid>("gridaccount");
            FactAccountStockDifferenceDetailAction formAction = this.Action.As<FactAccountStockDifferenceDetailAction>();
            // Handlers ending in Fact serve gridfact, and the unsuffixed ones on the same events
            // serve gridaccount. Each grid's events therefore reach handlers distinct from the
            // other's.
            this.gridfact.RowDoubleClick += formAction.doShowBillFact;
            this.gridfact.RowMouseEnter += formAction.doRowMouseEnterFact;
            this.gridfact.RowRendering += formAction.doRowRenderingFact;
            this.gridaccount.RowDoubleClick += formAction.doShowBill;
            this.gridaccount.RowMouseEnter += formAction.doRowMouseEnter;
            this.gridaccount.RowRendering += formAction.doRowRendering;
        }
        
        /// <summary>
        /// Empty; all fields stay null until InitializeAction runs.
        /// </summary>
        public FactAccountStockDifferenceDetailForm()
        {
        }
    }
}
