namespace CarpaClient
{
    partial class CreateAccountForm : Galbenia.Windows.Controls.Form
    {
        internal GraspControls.GraspTextEdit AccountName;
        internal GraspControls.GraspTextEdit dbName;
        internal Galbenia.Windows.Controls.DropDownEdit Trade;
        internal Galbenia.Windows.Controls.CheckBox Finance;
        internal Galbenia.Windows.Controls.VSpacer Spacer;
        internal GraspControls.GraspButton OK;
        internal GraspControls.GraspButton Cancel;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            AccountName = GetControl<GraspControls.GraspTextEdit>("AccountName");
            dbName = GetControl<GraspControls.GraspTextEdit>("dbName");
            Trade = GetControl<Galbenia.Windows.Controls.DropDownEdit>("Trade");
            this.Finance = GetControl<Galbenia.Windows.Controls.CheckBox>("Finance");
            Spacer = GetControl<Galbenia.Windows.Controls.VSpacer>("Spacer");
            OK = GetControl<GraspControls.GraspButton>("OK");
            Cancel = GetControl<GraspControls.GraspButton>("Cancel");

            CreateAccountAction action = (CreateAccountAction)Action;
            OK.Click += action.DoOk;
            Cancel.Click += action.DoCancel;
        }

        public CreateAccountForm()
        {
        }
    }
}
