/*
 * Binds two text edits, a label, a grid and a button by control name and sends the button's click
 * to the action's btnOk method.
 */
#pragma warning disable 1591

namespace CarpaClient.Base {
    
    
    public class UpdateCustomPlusItemForm : Galbenia.Windows.Controls.Form {
        
        internal Galbenia.Windows.Controls.TextEdit txtUserCode;
        
        internal Galbenia.Windows.Controls.TextEdit txtName;
        
        internal Galbenia.Windows.Controls.Label lblBaseItem;
        
        internal Galbenia.Windows.Controls.XWGrid BaseItemList;
        
        internal Galbenia.Windows.Controls.Button btnAddValue;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.txtUserCode = this.GetControl<Galbenia.Windows.Controls.TextEdit>("txtUserCode");
            this.txtName = this.GetControl<Galbenia.Windows.Controls.TextEdit>("txtName");
            this.lblBaseItem = this.GetControl<Galbenia.Windows.Controls.Label>("lblBaseItem");
            // BaseItemList has no event wired here.
            this.BaseItemList = this.GetControl<Galbenia.Windows.Controls.XWGrid>("BaseItemList");
            // The field is btnAddValue but its handler is the action method btnOk; the string here
            // must match the layout's control name, and btnOk must stay a method on
            // UpdateCustomPlusItemAction.
            this.btnAddValue = this.GetControl<Galbenia.Windows.Controls.Button>("btnAddValue");
            CarpaClient.Base.UpdateCustomPlusItemAction action = ((CarpaClient.Base.UpdateCustomPlusItemAction)(this.Action));
            this.btnAddValue.Click += new System.EventHandler(action.btnOk);
        }
    }
}

#pragma warning restore 1591
