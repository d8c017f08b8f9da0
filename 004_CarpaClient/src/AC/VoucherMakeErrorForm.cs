/*
 * Binds this form's multi-line text box, markerror, and its one button to VoucherMakeErrorAction,
 * so that clicking the button runs doConfirm.
 */
#pragma warning disable 1591

namespace CarpaClient.AC {

    public class VoucherMakeErrorForm : Galbenia.Windows.Controls.Form {
        
        internal Galbenia.Windows.Controls.MemoEdit markerror;

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.markerror = this.GetControl<Galbenia.Windows.Controls.MemoEdit>("markerror");
            Galbenia.Windows.Controls.Button __button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            // The cast throws InvalidCastException if the form's Action is of another type, and it
            // happens before the Click handler is attached.
            VoucherMakeErrorAction __action = ((VoucherMakeErrorAction)(this.Action));
            __button1.Click += new System.EventHandler(__action.doConfirm);
        }
    }
}

#pragma warning restore 1591
