namespace CarpaClient.Tc
{
    partial class SnCodeSelectorForm : Galbenia.Windows.Controls.Form
    {
        internal Galbenia.Windows.Controls.Label PageTitle;
        internal GraspControls.GraspGrid Grid;
        internal Galbenia.Windows.Controls.Label lblSnNo;
        internal GraspControls.GraspButton BtnOK;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            PageTitle = GetControl<Galbenia.Windows.Controls.Label>("PageTitle");
            Grid = GetControl<GraspControls.GraspGrid>("Grid");
            lblSnNo = GetControl<Galbenia.Windows.Controls.Label>("lblSnNo");
            BtnOK = GetControl<GraspControls.GraspButton>("BtnOK");

            SnCodeSelectorAction action = (SnCodeSelectorAction)Action;
            Loading += action.DoFormLoading;
            BtnOK.Click += action.DoOK;
        }

        public SnCodeSelectorForm()
        {
        }
    }
}
