namespace CarpaClient {
    using Galbenia.Windows.Controls;
    using Carpa.Silverlight;
    using Carpa.Silverlight.Framework;
    
    
    public partial class StartBlankForm : Form {

        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction() {
            StartBlankAction that = ((StartBlankAction)(base.Action));
        }
    }
}
