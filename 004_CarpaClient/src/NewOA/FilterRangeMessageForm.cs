namespace CarpaClient.NewOA
{
    using Galbenia.Windows.Controls;
    using Button = Galbenia.Windows.Controls.Button;

    /// <summary>
    /// Dialog for picking the recipients of a message by id and name, with the message's content;
    /// FilterRangeMessageAction.doConfirm reads the three fields, as FilterRangeForm's does its two.
    /// </summary>
    public class FilterRangeMessageForm : Form
    {
        internal TextEdit userid;
        internal TextEdit username;
        internal TextEdit content;

        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction()
        {
            this.userid = base.GetControl<TextEdit>("userid");
            this.username = base.GetControl<TextEdit>("username");
            this.content = base.GetControl<TextEdit>("content");
            Button __button1 = base.GetControl<Button>("__button1");
            FilterRangeMessageAction action = ((FilterRangeMessageAction)(this.Action));
            __button1.Click += action.doConfirm;
        }
    }
}
