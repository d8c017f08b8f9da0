/*
 * Binds the BillType check-box list by name and sends its LabelClick event to the action's
 * doLableClick.
 */
#pragma warning disable 1591

namespace CarpaClient.Common {
    
    
    public class ChooseBillForm : Galbenia.Windows.Controls.Form {
        
        internal Galbenia.Windows.Controls.CheckBoxList BillType;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.BillType = this.GetControl<Galbenia.Windows.Controls.CheckBoxList>("BillType");
            CarpaClient.Common.ChooseBillAction action = ((CarpaClient.Common.ChooseBillAction)(this.Action));
            // doLableClick is spelled this way in the action and must match it exactly;
            // check-state changes have no handler here.
            this.BillType.LabelClick += new System.EventHandler(action.doLableClick);
        }
    }
}

#pragma warning restore 1591
