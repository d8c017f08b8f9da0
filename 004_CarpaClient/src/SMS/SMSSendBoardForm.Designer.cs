using SelneFen.SMS;
namespace CarpaClient.SMS
{
    partial class SMSSendBoardForm : Galbenia.Windows.Controls.Form
    {
        internal GraspControls.GraspTextEdit Telephone;
        internal GraspControls.GraspButton SelectZY;
        internal GraspControls.GraspButton SelectDW;
        internal GraspControls.GraspButton SelectHY;
        internal Galbenia.Windows.Controls.XWGrid EtypeGrid;
        internal GraspControls.GraspMemoEdit Messages;
        internal Galbenia.Windows.Controls.Label Notice;
        internal GraspControls.GraspButton BtnSend;
        internal GraspControls.GraspButton BtnSendHistory;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            Telephone = GetControl<GraspControls.GraspTextEdit>("Telephone");
            SelectZY = GetControl<GraspControls.GraspButton>("SelectZY");
            SelectDW = GetControl<GraspControls.GraspButton>("SelectDW");
            SelectHY = GetControl<GraspControls.GraspButton>("SelectHY");
            EtypeGrid = GetControl<Galbenia.Windows.Controls.XWGrid>("EtypeGrid");
            Messages = GetControl<GraspControls.GraspMemoEdit>("Messages");
            Notice = GetControl<Galbenia.Windows.Controls.Label>("Notice");
            BtnSend = GetControl<GraspControls.GraspButton>("BtnSend");
            BtnSendHistory = GetControl<GraspControls.GraspButton>("BtnSendHistory");

            SMSSendBoardAction action = (SMSSendBoardAction)Action;
            Loading += action.DoLoading;
            SelectZY.Click += action.OnSelectClick;
            SelectDW.Click += action.OnSelectClick;
            SelectHY.Click += action.OnSelectClick;
        }

        public SMSSendBoardForm()
        {
        }
    }
}
