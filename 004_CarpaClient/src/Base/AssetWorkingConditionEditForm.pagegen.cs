/*
 * Fetches two hidden fields, a text edit and an OK button by name, then sends the button's Click
 * to the action's doOk.
 */
namespace CarpaClient.Base {
    public class AssetWorkingConditionEditForm : Galbenia.Windows.Controls.Form {
        /// <summary>
        /// id and type are HiddenFields, kept in fields next to the visible Comment edit so they
        /// can be reached the same way.
        /// </summary>
        internal Galbenia.Windows.Controls.HiddenField id;
        internal Galbenia.Windows.Controls.HiddenField type;
        internal Galbenia.Windows.Controls.TextEdit Comment;
        internal Galbenia.Windows.Controls.Button btnOk;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction() {
            this.id = this.GetControl<Galbenia.Windows.Controls.HiddenField>("id");
            this.type = this.GetControl<Galbenia.Windows.Controls.HiddenField>("type");
            this.Comment = this.GetControl<Galbenia.Windows.Controls.TextEdit>("Comment");
            this.btnOk = this.GetControl<Galbenia.Windows.Controls.Button>("btnOk");
            AssetWorkingConditionEditAction action = (AssetWorkingConditionEditAction)base.Action;
            btnOk.Click += new System.EventHandler(action.doOk);
        }
    }
}
