namespace CarpaClient
{
    partial class DeleteAccountForm : Galbenia.Windows.Controls.Form
    {
        internal Galbenia.Windows.Controls.Label lable;
        internal GraspControls.GraspButton btn_OK;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            lable = GetControl<Galbenia.Windows.Controls.Label>("lable");
            btn_OK = GetControl<GraspControls.GraspButton>("btn_OK");

            DeleteAccountAction action = (DeleteAccountAction)Action;
            btn_OK.Click += action.DoOK;
        }

        public DeleteAccountForm()
        {
        }
    }
}
