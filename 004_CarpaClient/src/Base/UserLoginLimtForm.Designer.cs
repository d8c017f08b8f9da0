#pragma warning disable 1591
namespace CarpaClient.Base
{
    public class UserLoginLimtForm : Galbenia.Windows.Controls.Form
    { 
        internal Galbenia.Windows.Controls.HiddenField filter;
        internal Galbenia.Windows.Controls.Label tablename;
        internal Galbenia.Windows.Controls.Label UserName;
        internal GraspControls.GraspGrid Grid;
        internal GraspControls.GraspButton DeleteBtn;
        internal GraspControls.GraspButton ConfirmBtn;
        internal GraspControls.GraspCancelButton btnColse;

        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction()
        {
            this.filter = this.GetControl<Galbenia.Windows.Controls.HiddenField>("filter");
            this.tablename = this.GetControl<Galbenia.Windows.Controls.Label>("tablename");
            this.UserName = this.GetControl<Galbenia.Windows.Controls.Label>("UserName");
            this.Grid = this.GetControl<GraspControls.GraspGrid>("Grid");
            this.DeleteBtn = this.GetControl<GraspControls.GraspButton>("DeleteBtn");
            this.ConfirmBtn = this.GetControl<GraspControls.GraspButton>("ConfirmBtn");
            this.btnColse = this.GetControl<GraspControls.GraspCancelButton>("btnColse");

            UserLoginLimtAction action = (UserLoginLimtAction)this.Action;
            this.Closing += new System.EventHandler<System.ComponentModel.CancelEventArgs>(action.DoCloseing);
            this.DeleteBtn.Click += new System.EventHandler(action.DoDelete);
            this.ConfirmBtn.Click += new System.EventHandler(action.DoConfirm);
        }
    }
}
#pragma warning restore 1591
