namespace CarpaClient.BillCenter {
    using Galbenia.Windows.Controls;
    using System.Diagnostics;
    
    
    public partial class SelectVchTypeForm : Form {
        
        internal RadioButtonList VchType;
        
        [DebuggerNonUserCode()]
        protected override void InitializeAction() {
            this.VchType = this.GetControl<RadioButtonList>("VchType");
            Button __button1 = this.GetControl<Button>("__button1");
            SelectVchTypeAction Action = ((SelectVchTypeAction)(this.Action));
            __button1.Click += Action.DoOk;
        }
    }
}
