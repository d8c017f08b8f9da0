using Galbenia.Windows.Controls;
using GraspControls;
using SelneFen;

namespace CarpaClient {
    
    
    public partial class UpdateDateBaseForm : Form {
        
        internal GraspButton Backup;
        
        internal GraspButton Update;
        
        internal GraspButton Close;
        
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction() {
            this.Backup = this.GetControl<GraspButton>("Backup");
            this.Update = this.GetControl<GraspButton>("Update");
            this.Close = this.GetControl<GraspButton>("Close");
            UpdateDateBaseAction action = ((UpdateDateBaseAction)(this.Action));
            this.Closing += new System.EventHandler<System.ComponentModel.CancelEventArgs>(action.DoCloseing);
            this.Backup.Click += new System.EventHandler(action.DoBackUp);
            this.Update.Click += new System.EventHandler(action.DoUpdate);
            this.Close.Click += new System.EventHandler(action.DoClose);
        }
    }
}
