/*
 * Binds this maintenance form's named controls to fields and sends two events to its action: the
 * grid's AfterDataBind and the click of the button fetched as __button1. All lookups run before
 * any handler is attached, so every subscription uses a control already fetched.
 */
namespace CarpaClient.Account {
    using Galbenia.Windows.Controls;
    using System;
    using System.Diagnostics;
    
    
    public class AccountMaintainceForm : Form {
        
        internal HiddenField softType;

        internal Label title;

        internal XWGrid grid;

        /// <summary>
        /// DebuggerNonUserCode makes the debugger step over this setup code by default.
        /// </summary>
        [DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.softType = this.GetControl < HiddenField > ("softType");
            this.title = this.GetControl < Label > ("title");
            this.grid = this.GetControl < XWGrid > ("grid");
            Button _button1;
            _button1 = this.GetControl < Button > ("__button1");
            AccountMaintainceAction action;
            // The direct cast throws InvalidCastException during setup if the form's Action is not
            // an AccountMaintainceAction.
            action = ((AccountMaintainceAction)(this.Action));
            this.grid.AfterDataBind += new System.EventHandler(action.doAfterDataBind);
            _button1.Click += new System.EventHandler(action.Save);
        }
    }
}
