namespace CarpaClient.Stat {
    using Galbenia.Windows.Controls;
    using Carpa.Silverlight;
    using Carpa.Silverlight.Framework;
    
    
    public partial class StatTypeMonthWaveListBaseForm : Form {
        
        internal Label lblReport;
        
        internal XWGrid grid;
        
        internal XWPrintButton btnPrint;

        internal ReportAction tReport;

        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction() {
            this.lblReport = this.GetControl<Label>("lblReport");
            this.grid = this.GetControl<XWGrid>("grid");
            this.btnPrint = this.GetControl<XWPrintButton>("btnPrint");
            this.tReport = this.GetControl<ReportAction>("tReport");
            StatTypeMonthWaveListBaseAction that = ((StatTypeMonthWaveListBaseAction)(base.Action));
        }
    }
}
