/*
 * Sets up a filter-and-pick selector: three hidden fields, a search box and a grid are bound by
 * name, two buttons stay in locals, and four events reach the action. Pressing Enter in search and
 * clicking the first local button both call doFilter, Enter on a grid row calls doRowEnterClick
 * and the second local button calls doConfirm.
 */
#pragma warning disable 1591

namespace CarpaClient.Common {
    
    
    public class AcCurrencyDSelectorForm : Galbenia.Windows.Controls.Form {
        
        internal Galbenia.Windows.Controls.HiddenField cid;
        
        internal Galbenia.Windows.Controls.HiddenField usercode;
        
        internal Galbenia.Windows.Controls.HiddenField fullname;
        
        internal Galbenia.Windows.Controls.TextEdit search;
        
        internal Galbenia.Windows.Controls.XWGrid grid;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.cid = this.GetControl<Galbenia.Windows.Controls.HiddenField>("cid");
            this.usercode = this.GetControl<Galbenia.Windows.Controls.HiddenField>("usercode");
            this.fullname = this.GetControl<Galbenia.Windows.Controls.HiddenField>("fullname");
            this.search = this.GetControl<Galbenia.Windows.Controls.TextEdit>("search");
            Galbenia.Windows.Controls.Button __button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            this.grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            Galbenia.Windows.Controls.Button __button2 = this.GetControl<Galbenia.Windows.Controls.Button>("__button2");
            CarpaClient.Common.AcCurrencyDSelectorAction action = ((CarpaClient.Common.AcCurrencyDSelectorAction)(this.Action));
            // doFilter serves both EnterPress, with EnterPressEventArgs, and Click, with plain
            // EventArgs, so its signature must fit both delegate types.
            this.search.EnterPress += new System.EventHandler<Galbenia.Windows.Controls.EnterPressEventArgs>(action.doFilter);
            __button1.Click += new System.EventHandler(action.doFilter);
            // No RowDoubleClick handler is attached, so only Enter on a row reaches
            // doRowEnterClick.
            this.grid.RowEnterPress += new System.EventHandler<System.ComponentModel.CancelEventArgs>(action.doRowEnterClick);
            __button2.Click += new System.EventHandler(action.doConfirm);
        }
    }
}

#pragma warning restore 1591
