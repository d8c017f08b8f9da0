/*
 * Binds a sort-options dialog to its action. Four radio buttons, a check box and OK and exit
 * buttons are looked up by name, and only the OK click is routed, to doConfirm.
 */
namespace CarpaClient.Stock
{
    using System;
    using System.Windows;
    using System.Windows.Browser;
    using CarpaClient;
    using Carpa.Silverlight;
    using Galbenia.Windows.Controls;
    
    public class StockDistributingSortingForm : Form
    {
        /// <summary>
        /// The four radio buttons and the check box are null until InitializeAction assigns them
        /// from the layout.
        /// </summary>
        internal RadioButton qty;
        internal RadioButton nqty;
        internal RadioButton costprice;
        internal RadioButton costtotal;
        internal CheckBox orderType;
        internal Button btnOk;
        internal CloseButton btnExit;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction()
        {
            this.qty = this.GetControl<RadioButton>("qty");
            this.nqty = this.GetControl<RadioButton>("nqty");
            this.costprice = this.GetControl<RadioButton>("costprice");
            this.costtotal = this.GetControl<RadioButton>("costtotal");
            this.orderType = this.GetControl<CheckBox>("orderType");
            this.btnOk = this.GetControl<Button>("btnOk");
            // The exit button is a CloseButton and gets no handler from this form.
            this.btnExit = this.GetControl<CloseButton>("btnExit");
            StockDistributingSortingAction formAction = this.Action.As<StockDistributingSortingAction>();
            this.btnOk.Click += formAction.doConfirm;
        }
        
        /// <summary>
        /// Empty; setup happens in InitializeAction.
        /// </summary>
        public StockDistributingSortingForm()
        {
        }
    }
}
