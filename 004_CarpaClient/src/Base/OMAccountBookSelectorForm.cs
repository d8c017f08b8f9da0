/*
 * Gives a selector form one grid field and sends three user gestures to the action: Enter on a row
 * goes to EnterPress, while a row double-click and the local button's click both go to SubOk.
 */
#pragma warning disable 1591

namespace CarpaClient.Base {
    
    
    public class OMAccountBookSelectorForm : Galbenia.Windows.Controls.Form {
        
        internal Galbenia.Windows.Controls.XWGrid grid;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            Galbenia.Windows.Controls.Button __button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            CarpaClient.Base.OMAccountBookSelectorAction action = ((CarpaClient.Base.OMAccountBookSelectorAction)(this.Action));
            // RowEnterPress passes CancelEventArgs, so EnterPress receives an args object carrying
            // a Cancel flag.
            this.grid.RowEnterPress += new System.EventHandler<System.ComponentModel.CancelEventArgs>(action.EnterPress);
            this.grid.RowDoubleClick += new System.EventHandler(action.SubOk);
            __button1.Click += new System.EventHandler(action.SubOk);
        }
    }
}

#pragma warning restore 1591
