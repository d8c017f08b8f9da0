/*
 * Shows two TextLabel captions and four NumberEdit fields, and sends every edit on those fields to
 * a FrmUpdateInitAction. Each NumberEdit feeds both its Change and its LostFocus event into the
 * same per-field handler. That handler runs on every keystroke-level change and once more when
 * focus leaves. Confirm's Click is the only other subscription, running DoConfirmClick.
 */
using System;

namespace CarpaClient.Finance {
    
    
    public class FrmUpdateInitForm : Galbenia.Windows.Controls.Form {
        
        internal Galbenia.Windows.Controls.TextLabel lblFtype;
        
        internal Galbenia.Windows.Controls.TextLabel lblFDC;
        
        internal Galbenia.Windows.Controls.NumberEdit edtYTotal;
        
        internal Galbenia.Windows.Controls.NumberEdit edtDebit;
        
        internal Galbenia.Windows.Controls.NumberEdit edtCredit;
        
        internal Galbenia.Windows.Controls.NumberEdit edtYETotal;
        
        internal GraspControls.GraspButton Confirm;
        
        /// <summary>
        /// All seven controls are fetched before the cast and the subscriptions, because each
        /// subscription reads a field that has to be non-null by then.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.lblFtype = this.GetControl<Galbenia.Windows.Controls.TextLabel>("lblFtype");
            this.lblFDC = this.GetControl<Galbenia.Windows.Controls.TextLabel>("lblFDC");
            this.edtYTotal = this.GetControl<Galbenia.Windows.Controls.NumberEdit>("edtYTotal");
            this.edtDebit = this.GetControl<Galbenia.Windows.Controls.NumberEdit>("edtDebit");
            this.edtCredit = this.GetControl<Galbenia.Windows.Controls.NumberEdit>("edtCredit");
            this.edtYETotal = this.GetControl<Galbenia.Windows.Controls.NumberEdit>("edtYETotal");
            this.Confirm = this.GetControl<GraspControls.GraspButton>("Confirm");
            // The cast throws InvalidCastException unless Action is a FrmUpdateInitAction.
            CarpaClient.Finance.FrmUpdateInitAction attachedAction = ((CarpaClient.Finance.FrmUpdateInitAction)(this.Action));
            // The handler names end in "LostFocusd" yet also receive Change events. Each pair,
            // such as this one for edtYTotal, must stay bound to the same method, or edits and
            // focus loss would be handled differently.
            this.edtYTotal.LostFocus += new System.EventHandler(attachedAction.DoYTotalLostFocusd);
            this.edtYTotal.Change += new System.EventHandler(attachedAction.DoYTotalLostFocusd);
            this.edtDebit.LostFocus += new System.EventHandler(attachedAction.DoDebitLostFocusd);
            this.edtDebit.Change += new System.EventHandler(attachedAction.DoDebitLostFocusd);
            this.edtCredit.LostFocus += new System.EventHandler(attachedAction.DoCreditLostFocusd);
            this.edtCredit.Change += new System.EventHandler(attachedAction.DoCreditLostFocusd);
            this.edtYETotal.LostFocus += new System.EventHandler(attachedAction.DoYETotalLostFocusd);
            this.edtYETotal.Change += new System.EventHandler(attachedAction.DoYETotalLostFocusd);
            this.Confirm.Click += new System.EventHandler(attachedAction.DoConfirmClick);
        }
    }
}
