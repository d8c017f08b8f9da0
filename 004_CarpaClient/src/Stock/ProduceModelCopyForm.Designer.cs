namespace CarpaClient.Stock {
    using Galbenia.Windows.Controls;
    using Carpa.Silverlight;
    using Carpa.Silverlight.Framework;
    
    
    public partial class ProduceModelCopyForm : Form {
        
        internal Label mbx;

        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction() {
            this.mbx = this.GetControl<Label>("mbx");
            ProduceModelCopyAction that = ((ProduceModelCopyAction)(base.Action));
        }
    }
}
