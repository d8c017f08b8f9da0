namespace CarpaClient.Report.ReportPage
{
    partial class JMDAllAcceptForm : Galbenia.Windows.Controls.Form
    {
        internal GraspControls.GraspGrid Grid;
        internal GraspControls.GraspOkButton Accept;
        internal GraspControls.GraspCancelButton Close;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            Grid = GetControl<GraspControls.GraspGrid>("Grid");
            Accept = GetControl<GraspControls.GraspOkButton>("Accept");
            Close = GetControl<GraspControls.GraspCancelButton>("Close");

            JMDAllAcceptAction action = (JMDAllAcceptAction)Action;
            Loading += action.DoLoading;
            Accept.Click += action.DoAccept;
        }

        public JMDAllAcceptForm()
        {
        }
    }
}
