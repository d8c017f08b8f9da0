/*
 * Fetches a hidden question id, two memo edits and two buttons by name, and routes btnReply's
 * Click to btnReplyClick on the action.
 */
namespace CarpaClient.Base {
    public class OM_QuestionReplyEditForm : Galbenia.Windows.Controls.Form {
        internal Galbenia.Windows.Controls.HiddenField QuestionId;
        internal Galbenia.Windows.Controls.MemoEdit lbContents;
        internal Galbenia.Windows.Controls.MemoEdit txtReply;
        internal Galbenia.Windows.Controls.Button btnReply;
        /// <summary>
        /// closebtn is a CloseButton and gets no Click subscription here, unlike btnReply.
        /// </summary>
        internal Galbenia.Windows.Controls.CloseButton closebtn;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction() {
            this.QuestionId = this.GetControl<Galbenia.Windows.Controls.HiddenField>("QuestionId");
            this.lbContents = this.GetControl<Galbenia.Windows.Controls.MemoEdit>("lbContents");
            this.txtReply = this.GetControl<Galbenia.Windows.Controls.MemoEdit>("txtReply");
            this.btnReply = this.GetControl<Galbenia.Windows.Controls.Button>("btnReply");
            this.closebtn = this.GetControl<Galbenia.Windows.Controls.CloseButton>("closebtn");
            // Casting to OM_QuestionReplyEditAction throws InvalidCastException if the form has a
            // non-null action of another type.
            OM_QuestionReplyEditAction action = (OM_QuestionReplyEditAction)base.Action;
            btnReply.Click += new System.EventHandler(action.btnReplyClick);
        }
    }
}
