/*
 * Binds the bank account id, grid and cancel button, then routes events to
 * TECancelCheckRelevanceAction: grid data binding goes to doAfterDataBind, the
 * CancelCheckRelevance click to doCancelCheck, and __button1 to doFilter.
 */
#pragma warning disable 1591

namespace CarpaClient.Teller {
    using System;
    using System.Diagnostics;
    using System.Windows;
    using Galbenia.Windows.Controls;


    /// <summary>
    /// TECancelCheckRelevanceForm
    /// </summary>
    public class TECancelCheckRelevanceForm : Form {
        
        internal HiddenField BankAccountId;
        
        internal XWGrid grid;
        
        internal Button CancelCheckRelevance;
        
        [DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            // BankAccountId is a hidden field, so it carries the account id with the form without
            // showing it, and no event is wired to it.
            this.BankAccountId = this.GetControl<HiddenField>("BankAccountId");
            this.grid = this.GetControl<XWGrid>("grid");
            this.CancelCheckRelevance = this.GetControl<Button>("CancelCheckRelevance");
            Button _button1 = this.GetControl<Button>("__button1");
            TECancelCheckRelevanceAction action = ((TECancelCheckRelevanceAction)(this.Action));
            this.grid.AfterDataBind += new EventHandler(action.doAfterDataBind);
            this.CancelCheckRelevance.Click += new EventHandler(action.doCancelCheck);
            _button1.Click += new EventHandler(action.doFilter);
        }
    }
}

#pragma warning restore 1591
