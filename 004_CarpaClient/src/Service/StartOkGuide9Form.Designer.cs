namespace CarpaClient.Service {
    using Galbenia.Windows.Controls;
    using Carpa.Silverlight;
    using Carpa.Silverlight.Framework;
    
    
    public partial class StartOkGuide9Form : Form {
        
        internal Button btnAR;

        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction() {
            this.btnAR = this.GetControl<Button>("btnAR");
            StartOkGuide9Action that = ((StartOkGuide9Action)(base.Action));
            this.btnAR.Click += that.doAR;
        }
    }
}
