/*
 * Binds the confirm button and sends its click to EditCommentAction.doConfirm, which is the only
 * event this form wires. The cast throws if Action is of another type.
 */
#pragma warning disable 1591

namespace CarpaClient.Vch {
    using System;
    using System.Diagnostics;
    using System.Windows;
    using Galbenia.Windows.Controls;


    /// <summary>
    /// EditCommentForm
    /// </summary>
    public class EditCommentForm : Form {
        
        internal Button confirm;
        
        [DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.confirm = this.GetControl<Button>("confirm");
            EditCommentAction action = ((EditCommentAction)(this.Action));
            this.confirm.Click += new EventHandler(action.doConfirm);
        }
    }
}

#pragma warning restore 1591
