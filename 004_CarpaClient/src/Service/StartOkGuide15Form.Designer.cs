namespace CarpaClient.Service {
    using Galbenia.Windows.Controls;
    using Carpa.Silverlight;
    using Carpa.Silverlight.Framework;
    
    
    public partial class StartOkGuide15Form : Form {
        
        internal Button btnOperator;

        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction() {
            this.btnOperator = this.GetControl<Button>("btnOperator");
            StartOkGuide15Action that = ((StartOkGuide15Action)(base.Action));
            this.btnOperator.Click += that.doLimit;
        }
    }
}
