namespace CarpaClient.Report.finance
{
    partial class DocumentPullInCondForm : Galbenia.Windows.Controls.Form
    {
        internal Galbenia.Windows.Controls.Label PageTitle;
        internal Galbenia.Windows.Controls.DropDownEdit PullInType;
        internal GraspControls.GraspXWSelectorEdit Vtype;
        internal GraspControls.GraspXWSelectorEdit Btype;
        internal GraspControls.GraspXWSelectorEdit Etype;
        internal GraspControls.GraspDateEdit BeginDate;
        internal GraspControls.GraspDateEdit EndDate;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            PageTitle = GetControl<Galbenia.Windows.Controls.Label>("PageTitle");
            PullInType = GetControl<Galbenia.Windows.Controls.DropDownEdit>("PullInType");
            Vtype = GetControl<GraspControls.GraspXWSelectorEdit>("Vtype");
            Btype = GetControl<GraspControls.GraspXWSelectorEdit>("Btype");
            Etype = GetControl<GraspControls.GraspXWSelectorEdit>("Etype");
            BeginDate = GetControl<GraspControls.GraspDateEdit>("BeginDate");
            EndDate = GetControl<GraspControls.GraspDateEdit>("EndDate");
            GraspControls.GraspButton graspButton1 = GetControl<GraspControls.GraspButton>("__graspButton1");

            DocumentPullInCondAction action = (DocumentPullInCondAction)Action;
            graspButton1.Click += action.DoOK;
        }

        public DocumentPullInCondForm()
        {
        }
    }
}
