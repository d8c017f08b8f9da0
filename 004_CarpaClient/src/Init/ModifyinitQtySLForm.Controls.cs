/*
 * Binds the ModifyinitQtySLForm's controls to typed fields and hands all their behavior to a
 * ModifyinitQtySLAction. InitializeAction first resolves every field by a name string equal to the
 * field name. It then casts the form's Action and subscribes its handlers. Closing can be reached
 * three ways (Close, Cancel and the first hotkey), and all three share DoCloseClick. Confirming
 * can be reached from Confirm and the second hotkey, both through DoConfirmClick.
 */
namespace CarpaClient.Init {
    
    
    /// <summary>
    /// ModifyinitQtySLForm 的 Controls Layer 。
    /// </summary>
    public class ModifyinitQtySLForm : Galbenia.Windows.Controls.Form {
        
        internal Galbenia.Windows.Controls.HiddenField limit;
        
        internal Galbenia.Windows.Controls.HiddenField limittype;
        
        internal Galbenia.Windows.Controls.Label PageTitle;
        
        internal Galbenia.Windows.Controls.TextLabel KFullName;
        
        internal Galbenia.Windows.Controls.TextLabel PUserCode;
        
        internal Galbenia.Windows.Controls.TextLabel PFullName;
        
        internal Galbenia.Windows.Controls.TextLabel Qty;
        
        internal Galbenia.Windows.Controls.NumberEdit Price;
        
        internal Galbenia.Windows.Controls.NumberEdit Total;
        
        internal GraspControls.GraspGrid MainGrid;
        
        internal GraspControls.GraspButton AuxiliaryQty;
        
        internal GraspControls.GraspButton DetailCode;
        
        internal GraspControls.GraspButton Confirm;
        
        internal GraspControls.GraspButton Close;
        
        internal Galbenia.Windows.Controls.CancelButton Cancel;

        /// <summary>
        /// 初始化 ModifyinitQtySLForm的 Action 。
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction() {
            // Each string passed to GetControl matches its field name, so renaming a field or its
            // control means changing both. All lookups run before the subscriptions because each
            // subscription dereferences a field and would throw NullReferenceException on one
            // still unset.
            this.limit = this.GetControl<Galbenia.Windows.Controls.HiddenField>("limit");
            this.limittype = this.GetControl<Galbenia.Windows.Controls.HiddenField>("limittype");
            this.PageTitle = this.GetControl<Galbenia.Windows.Controls.Label>("PageTitle");
            this.KFullName = this.GetControl<Galbenia.Windows.Controls.TextLabel>("KFullName");
            this.PUserCode = this.GetControl<Galbenia.Windows.Controls.TextLabel>("PUserCode");
            this.PFullName = this.GetControl<Galbenia.Windows.Controls.TextLabel>("PFullName");
            this.Qty = this.GetControl<Galbenia.Windows.Controls.TextLabel>("Qty");
            this.Price = this.GetControl<Galbenia.Windows.Controls.NumberEdit>("Price");
            this.Total = this.GetControl<Galbenia.Windows.Controls.NumberEdit>("Total");
            this.MainGrid = this.GetControl<GraspControls.GraspGrid>("MainGrid");
            this.AuxiliaryQty = this.GetControl<GraspControls.GraspButton>("AuxiliaryQty");
            this.DetailCode = this.GetControl<GraspControls.GraspButton>("DetailCode");
            this.Confirm = this.GetControl<GraspControls.GraspButton>("Confirm");
            this.Close = this.GetControl<GraspControls.GraspButton>("Close");
            this.Cancel = this.GetControl<Galbenia.Windows.Controls.CancelButton>("Cancel");
            // The hotkeys are held only in locals, so after this method returns they are reachable
            // just through their subscriptions.
            Galbenia.Windows.Controls.Hotkey __hotkey1 = this.GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey1");
            Galbenia.Windows.Controls.Hotkey __hotkey2 = this.GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey2");
            // The explicit cast throws InvalidCastException if Action is any other type, before a
            // single handler is attached.
            ModifyinitQtySLAction action = ((ModifyinitQtySLAction)(this.Action));
            // Price and Total share DoGotFocus on entry but run separate handlers on exit; the
            // shared handler can tell the two editors apart only by its sender argument.
            this.Price.LostFocus += new System.EventHandler(action.DoPriceLostFocus);
            this.Price.GotFocus += new System.EventHandler(action.DoGotFocus);
            this.Total.LostFocus += new System.EventHandler(action.DoTotalFoucseChanged);
            this.Total.GotFocus += new System.EventHandler(action.DoGotFocus);
            // The grid's single subscription is to SelectionBeforeChanged; no SelectionChanged or
            // Change handler is attached in this method.
            this.MainGrid.SelectionBeforeChanged += new System.EventHandler(action.DoSLTypeSelectionBeforeChanged);
            this.AuxiliaryQty.Click += new System.EventHandler(action.DoAuxiliaryQtyClick);
            this.DetailCode.Click += new System.EventHandler(action.DoDetailCodeClick);
            this.Confirm.Click += new System.EventHandler(action.DoConfirmClick);
            this.Close.Click += new System.EventHandler(action.DoCloseClick);
            // Cancel is a CancelButton, not a GraspButton like Close, yet both feed DoCloseClick,
            // so a change to closing logic belongs in that one handler.
            this.Cancel.Click += new System.EventHandler(action.DoCloseClick);
            // __hotkey1 mirrors the Close and Cancel buttons and __hotkey2 mirrors Confirm, so
            // keyboard and mouse reach identical code.
            __hotkey1.Execute += new System.EventHandler(action.DoCloseClick);
            __hotkey2.Execute += new System.EventHandler(action.DoConfirmClick);
        }
    }
}
