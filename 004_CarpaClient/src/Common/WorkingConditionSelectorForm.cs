/*
 * Sets up a search-and-pick selector: Enter in search and the first local button both call
 * doFilter, btnAdd calls doAdd, and three paths confirm a choice, Enter on a row, a row
 * double-click and the second local button, all through doConfirm.
 */
#pragma warning disable 1591

namespace CarpaClient.Common {
    
    
    public class WorkingConditionSelectorForm : Galbenia.Windows.Controls.Form {
        
        internal Galbenia.Windows.Controls.TextEdit search;
        
        internal Galbenia.Windows.Controls.XWGrid grid;
        
        internal Galbenia.Windows.Controls.Button btnAdd;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.search = this.GetControl<Galbenia.Windows.Controls.TextEdit>("search");
            Galbenia.Windows.Controls.Button __button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            this.grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            this.btnAdd = this.GetControl<Galbenia.Windows.Controls.Button>("btnAdd");
            Galbenia.Windows.Controls.Button __button2 = this.GetControl<Galbenia.Windows.Controls.Button>("__button2");
            CarpaClient.Common.WorkingConditionSelectorAction action = ((CarpaClient.Common.WorkingConditionSelectorAction)(this.Action));
            this.search.EnterPress += new System.EventHandler<Galbenia.Windows.Controls.EnterPressEventArgs>(action.doFilter);
            __button1.Click += new System.EventHandler(action.doFilter);
            // doConfirm is bound to EventHandler<CancelEventArgs> here and to plain EventHandler
            // below, so its signature must fit both delegate types.
            this.grid.RowEnterPress += new System.EventHandler<System.ComponentModel.CancelEventArgs>(action.doConfirm);
            this.grid.RowDoubleClick += new System.EventHandler(action.doConfirm);
            this.btnAdd.Click += new System.EventHandler(action.doAdd);
            // With one handler for all three confirm paths, a change to doConfirm affects
            // keyboard, mouse and button confirmation alike.
            __button2.Click += new System.EventHandler(action.doConfirm);
        }
    }
}

#pragma warning restore 1591
