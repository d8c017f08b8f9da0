namespace CarpaClient.BillCenter
{
    public class ChangeVchForm : Galbenia.Windows.Controls.Form
    {
        internal Galbenia.Windows.Controls.TextEdit SourceVchType;
        internal Galbenia.Windows.Controls.XWSelectorEdit sVtype;

        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction()
        {
            this.SourceVchType = base.GetControl<Galbenia.Windows.Controls.TextEdit>("SourceVchType");
            this.sVtype = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sVtype");
            Galbenia.Windows.Controls.Button __button1 = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            ChangeVchAction theAction = ((ChangeVchAction)(this.Action));
            __button1.Click += new System.EventHandler(theAction.doOk);
        }
    }
}
