/*
 * Binds two hidden fields, two radio buttons and an OK button to typed fields by control name and
 * routes the OK click to doConfirm on the cast action. That click is the only event wired here;
 * the hidden fields and radio buttons get no handlers.
 */
#pragma warning disable 1591

namespace CarpaClient.Base {
    
    
    public class Ac_ItemLineConditionForm : Galbenia.Windows.Controls.Form {
        
        internal Galbenia.Windows.Controls.HiddenField typeid;
        
        internal Galbenia.Windows.Controls.HiddenField intvalue;
        
        internal Galbenia.Windows.Controls.RadioButton id0;
        
        internal Galbenia.Windows.Controls.RadioButton id1;
        
        internal Galbenia.Windows.Controls.Button btnOK;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.typeid = this.GetControl<Galbenia.Windows.Controls.HiddenField>("typeid");
            this.intvalue = this.GetControl<Galbenia.Windows.Controls.HiddenField>("intvalue");
            this.id0 = this.GetControl<Galbenia.Windows.Controls.RadioButton>("id0");
            this.id1 = this.GetControl<Galbenia.Windows.Controls.RadioButton>("id1");
            this.btnOK = this.GetControl<Galbenia.Windows.Controls.Button>("btnOK");
            // Casting after the lookups means a wrong Action type fails here with
            // InvalidCastException, before any handler is attached.
            CarpaClient.Base.Ac_ItemLineConditionAction action = ((CarpaClient.Base.Ac_ItemLineConditionAction)(this.Action));
            this.btnOK.Click += new System.EventHandler(action.doConfirm);
        }
    }
}

#pragma warning restore 1591
