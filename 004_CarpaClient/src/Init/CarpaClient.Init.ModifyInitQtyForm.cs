/*
 * Fetches three NumberEdit fields, a fourth NumberEdit, two buttons and a Confirm button, and
 * sends their events to a ModifyInitQtyAction. Qty, Price and Total each send Change to their own
 * handler and LostFocus to another, and all three share DoGotFocus. Total and PgQty also send
 * KeyDown, using the System.Windows.Input KeyEventArgs. The handlers can therefore see the key
 * that was pressed. Loaded runs DoFormLoaded, so the action can start working once the form has
 * loaded.
 */
using System;

namespace CarpaClient.Init {
    
    
    public class ModifyInitQtyForm : Galbenia.Windows.Controls.Form {
        
        internal Galbenia.Windows.Controls.NumberEdit Qty;
        
        internal Galbenia.Windows.Controls.NumberEdit Price;
        
        internal Galbenia.Windows.Controls.NumberEdit Total;
        
        internal Galbenia.Windows.Controls.NumberEdit PgQty;
        
        internal GraspControls.GraspButton AuxiliaryQty;
        
        internal GraspControls.GraspButton DetailCode;
        
        internal GraspControls.GraspButton Confirm;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.Qty = this.GetControl<Galbenia.Windows.Controls.NumberEdit>("Qty");
            this.Price = this.GetControl<Galbenia.Windows.Controls.NumberEdit>("Price");
            this.Total = this.GetControl<Galbenia.Windows.Controls.NumberEdit>("Total");
            this.PgQty = this.GetControl<Galbenia.Windows.Controls.NumberEdit>("PgQty");
            this.AuxiliaryQty = this.GetControl<GraspControls.GraspButton>("AuxiliaryQty");
            this.DetailCode = this.GetControl<GraspControls.GraspButton>("DetailCode");
            this.Confirm = this.GetControl<GraspControls.GraspButton>("Confirm");
            CarpaClient.Init.ModifyInitQtyAction attachedAction = ((CarpaClient.Init.ModifyInitQtyAction)(this.Action));
            // Subscribing to Loaded here means DoFormLoaded only fires if this method runs before
            // the form finishes loading.
            this.Loaded += new System.EventHandler(attachedAction.DoFormLoaded);
            this.Qty.Change += new System.EventHandler(attachedAction.DoQtyChanged);
            this.Qty.LostFocus += new System.EventHandler(attachedAction.DoQtyLostFocus);
            // DoGotFocus is shared by Qty, Price and Total, so it has to tell the three apart
            // through its sender argument.
            this.Qty.GotFocus += new System.EventHandler(attachedAction.DoGotFocus);
            this.Price.Change += new System.EventHandler(attachedAction.DoPriceChanged);
            this.Price.LostFocus += new System.EventHandler(attachedAction.DoPriceLostFocus);
            this.Price.GotFocus += new System.EventHandler(attachedAction.DoGotFocus);
            this.Total.Change += new System.EventHandler(attachedAction.DoTotalChanged);
            // Total's focus-loss handler keeps its name as written, DoTotalFoucseChanged.
            this.Total.LostFocus += new System.EventHandler(attachedAction.DoTotalFoucseChanged);
            this.Total.GotFocus += new System.EventHandler(attachedAction.DoGotFocus);
            // KeyDown uses EventHandler<KeyEventArgs> rather than plain EventHandler, so
            // DoTotalKeyDown receives the pressed key.
            this.Total.KeyDown += new System.EventHandler<System.Windows.Input.KeyEventArgs>(attachedAction.DoTotalKeyDown);
            // PgQty has no Change or focus handlers, only KeyDown.
            this.PgQty.KeyDown += new System.EventHandler<System.Windows.Input.KeyEventArgs>(attachedAction.DoPgQtyKeyDown);
            this.AuxiliaryQty.Click += new System.EventHandler(attachedAction.DoAuxiliaryQtyClick);
            this.DetailCode.Click += new System.EventHandler(attachedAction.DoDetailCodeClick);
            this.Confirm.Click += new System.EventHandler(attachedAction.DoConfirmClick);
        }
    }
}
