/*
 * Binds the single grid and hands all work to the form's Loaded event, which calls
 * Te_CheckBalanceTeWithAcListAction.OnLoaded. No grid or button events are wired, so loading is
 * the only hook set here.
 */
#pragma warning disable 1591

namespace CarpaClient.Teller {
    using System;
    using System.Diagnostics;
    using System.Windows;
    using Galbenia.Windows.Controls;


    /// <summary>
    /// Te_CheckBalanceTeWithAcListForm
    /// </summary>
    public class Te_CheckBalanceTeWithAcListForm : Form {
        
        internal XWGrid grid;
        
        [DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.grid = this.GetControl<XWGrid>("grid");
            Te_CheckBalanceTeWithAcListAction action = ((Te_CheckBalanceTeWithAcListAction)(this.Action));
            this.Loaded += new EventHandler(action.OnLoaded);
        }
    }
}

#pragma warning restore 1591
