using Galbenia.Windows.Controls;
using GraspControls;

namespace CarpaClient.Report {
    
    
    public partial class ContactAccountInputForm : Form {
        
        internal Galbenia.Windows.Controls.Label Title;
        
        internal GraspDateEdit BeginDate;
        
        internal GraspDateEdit EndDate;
        
        internal CheckBox SaveData;
        
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction() {
            this.Title = this.GetControl<Galbenia.Windows.Controls.Label>("Title");
            this.BeginDate = this.GetControl<GraspDateEdit>("BeginDate");
            this.EndDate = this.GetControl<GraspDateEdit>("EndDate");
            this.SaveData = this.GetControl<CheckBox>("SaveData");
            GraspButton graspButton1 = this.GetControl<GraspButton>("__graspButton1");
            GraspCancelButton graspCancelButton1 = this.GetControl<GraspCancelButton>("__graspCancelButton1");
            ContactAccountInputAction action = ((ContactAccountInputAction)(this.Action));
            graspButton1.Click += new System.EventHandler(action.DoOk);
            graspCancelButton1.Click += new System.EventHandler(action.DoCancel);
        }
    }
}
