/*
 * Binds an edit form's info panel, text edits, a selector edit, a number edit, a memo and an OK
 * button by control name, then wires two events: a choice in the ktypeId selector calls doChange
 * and the OK click calls doOk.
 */
#pragma warning disable 1591

namespace CarpaClient.Base {
    
    
    public class PGoodsDepositoryEditForm : Galbenia.Windows.Controls.Form {
        
        internal Galbenia.Windows.Controls.VPanel baseinfo;
        
        internal Galbenia.Windows.Controls.TextEdit UserCode;
        
        internal Galbenia.Windows.Controls.TextEdit FullName;
        
        internal Galbenia.Windows.Controls.XWSelectorEdit ktypeId;
        
        internal Galbenia.Windows.Controls.TextEdit Stype;
        
        internal Galbenia.Windows.Controls.NumberEdit Pathno;
        
        internal Galbenia.Windows.Controls.MemoEdit comment;
        
        internal Galbenia.Windows.Controls.Button btnOk;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.baseinfo = this.GetControl<Galbenia.Windows.Controls.VPanel>("baseinfo");
            this.UserCode = this.GetControl<Galbenia.Windows.Controls.TextEdit>("UserCode");
            this.FullName = this.GetControl<Galbenia.Windows.Controls.TextEdit>("FullName");
            this.ktypeId = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("ktypeId");
            this.Stype = this.GetControl<Galbenia.Windows.Controls.TextEdit>("Stype");
            this.Pathno = this.GetControl<Galbenia.Windows.Controls.NumberEdit>("Pathno");
            this.comment = this.GetControl<Galbenia.Windows.Controls.MemoEdit>("comment");
            this.btnOk = this.GetControl<Galbenia.Windows.Controls.Button>("btnOk");
            CarpaClient.Base.PGoodsDepositoryEditAction action = ((CarpaClient.Base.PGoodsDepositoryEditAction)(this.Action));
            // SelectorSelected passes SelectorSelectedEventArgs, so doChange must fit
            // EventHandler<SelectorSelectedEventArgs>; typing in UserCode, FullName, Stype, Pathno
            // or comment raises no handler here.
            this.ktypeId.SelectorSelected += new System.EventHandler<Galbenia.Windows.Controls.SelectorSelectedEventArgs>(action.doChange);
            // doOk runs on each click; any check of the entered fields has to happen in the
            // action, since none is done here.
            this.btnOk.Click += new System.EventHandler(action.doOk);
        }
    }
}

#pragma warning restore 1591
