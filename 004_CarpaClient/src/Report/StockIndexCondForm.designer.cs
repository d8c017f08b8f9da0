using Galbenia.Windows.Controls;
using GraspControls;

namespace CarpaClient.Report {
    
    
    public partial class StockIndexCondForm : Form {
        
        internal Galbenia.Windows.Controls.Label Lable;
        
        internal VPanel BaseTypePanel;
        
        internal GraspXWSelectorEdit Ptype;
        
        internal GraspXWSelectorEdit Ktype;
        
        internal GraspTextEdit XLH;
        
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction() {
            this.Lable = this.GetControl<Galbenia.Windows.Controls.Label>("Lable");
            this.BaseTypePanel = this.GetControl<VPanel>("BaseTypePanel");
            this.Ptype = this.GetControl<GraspXWSelectorEdit>("Ptype");
            this.Ktype = this.GetControl<GraspXWSelectorEdit>("Ktype");
            this.XLH = this.GetControl<GraspTextEdit>("XLH");
            GraspOkButton graspOkButton1 = this.GetControl<GraspOkButton>("__graspOkButton1");
            StockIndexCondAction action = ((StockIndexCondAction)(this.Action));
            this.Loaded += new System.EventHandler(action.DoLoaded);
            graspOkButton1.Click += new System.EventHandler(action.DoOK);
        }
    }
}
