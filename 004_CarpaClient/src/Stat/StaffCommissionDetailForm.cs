/*
 * Hooks a detail grid with printing to its action. It looks up the controls by name and sends form
 * loading, row double-clicks, row hover and two button clicks to action handlers.
 */
namespace CarpaClient.Stat
{
    using System;
    using System.Windows;
    using System.Windows.Browser;
    using CarpaClient;
    using Carpa.Silverlight;
    using Galbenia.Windows.Controls;
    
    public class StaffCommissionDetailForm : Form
    {
        internal HiddenField billType;
        internal XWGrid grid;
        internal XWPrintButton btnPrint;
        internal HSpacer printPannel;
        internal Button btnBillType;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction()
        {
            this.billType = this.GetControl<HiddenField>("billType");
            this.grid = this.GetControl<XWGrid>("grid");
            this.btnPrint = this.GetControl<XWPrintButton>("btnPrint");
            this.printPannel = this.GetControl<HSpacer>("printPannel");
            this.btnBillType = this.GetControl<Button>("btnBillType");
            Button button1 = this.GetControl<Button>("__button1");
            // The subscriptions follow the lookups because each dereferences a field assigned
            // above.
            StaffCommissionDetailAction formAction = this.Action.As<StaffCommissionDetailAction>();
            this.Loading += formAction.doFormLoading;
            // doShowBill is reached two ways: by double-clicking a row here and by clicking the
            // unnamed button below.
            this.grid.RowDoubleClick += formAction.doShowBill;
            this.grid.RowMouseEnter += formAction.doMouseEnter;
            this.btnBillType.Click += formAction.doBillType;
            button1.Click += formAction.doShowBill;
        }
        
        /// <summary>
        /// Empty; the fields stay null until InitializeAction runs.
        /// </summary>
        public StaffCommissionDetailForm()
        {
        }
    }
}
