/*
 * Connects a stock detail grid with printing, a unit selector and zero-quantity buttons to its
 * action. Controls are looked up by name, then the unit drop-down's change and five button clicks
 * are each routed to a handler.
 */
namespace CarpaClient.Stock
{
    using System;
    using System.Windows;
    using System.Windows.Browser;
    using CarpaClient;
    using Carpa.Silverlight;
    using Galbenia.Windows.Controls;
    
    public class FactStocksCargoDetailForm : Form
    {
        internal DropDownEdit unit;
        internal XWGrid grid;
        internal XWPrintButton btnPrint;
        internal XWPrintButton btnPrintAll;
        internal HSpacer printPannel;
        internal Button Selbtn;
        internal Button btnHiddenZero;
        internal Button btnShowZero;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction()
        {
            // Each lookup's string must match the control's name in the layout. The field is null
            // until this line runs.
            this.unit = this.GetControl<DropDownEdit>("unit");
            this.grid = this.GetControl<XWGrid>("grid");
            this.btnPrint = this.GetControl<XWPrintButton>("btnPrint");
            this.btnPrintAll = this.GetControl<XWPrintButton>("btnPrintAll");
            this.printPannel = this.GetControl<HSpacer>("printPannel");
            this.Selbtn = this.GetControl<Button>("Selbtn");
            this.btnHiddenZero = this.GetControl<Button>("btnHiddenZero");
            this.btnShowZero = this.GetControl<Button>("btnShowZero");
            // The unnamed button is kept only in a local, long enough to attach doQuery to its
            // click.
            Button button1 = this.GetControl<Button>("__button1");
            FactStocksCargoDetailAction formAction = this.Action.As<FactStocksCargoDetailAction>();
            this.unit.Change += formAction.doonchange;
            this.btnPrintAll.Click += formAction.doFullReportBeforeExecute;
            this.Selbtn.Click += formAction.DoSelect;
            // Hiding and showing zero quantities use separate buttons with separate handlers, not
            // one toggle.
            this.btnHiddenZero.Click += formAction.doHiddenZeroQty;
            this.btnShowZero.Click += formAction.doShowZeroQty;
            button1.Click += formAction.doQuery;
        }
        
        public FactStocksCargoDetailForm()
        {
        }
    }
}
