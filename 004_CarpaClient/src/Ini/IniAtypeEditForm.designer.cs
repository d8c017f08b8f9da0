namespace CarpaClient.Ini
{
    public class IniAtypeEditForm : Galbenia.Windows.Controls.Form
    {


        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction()
        {
            Galbenia.Windows.Controls.NumberEdit __numberEdit1 = base.GetControl<Galbenia.Windows.Controls.NumberEdit>("__numberEdit1");
            Galbenia.Windows.Controls.Button __button1 = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            IniAtypeEditAction theAction = ((IniAtypeEditAction)(this.Action));
            __numberEdit1.EnterPress += new System.EventHandler<Galbenia.Windows.Controls.EnterPressEventArgs>(theAction.doOk);
            __button1.Click += new System.EventHandler(theAction.doOk);
        }
    }
}
