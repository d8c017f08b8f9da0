namespace CarpaClient.Stock {
    using Galbenia.Windows.Controls;
    using Carpa.Silverlight;
    using Carpa.Silverlight.Framework;
    
    
    public partial class AllotQueryDetailDateRangeForm : Form {
        
        internal DateEdit startdate;
        
        internal DateEdit enddate;
        
        internal RadioButton rad1;

        internal RadioButton rad2;

        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction() {
            this.startdate = this.GetControl<DateEdit>("startdate");
            this.enddate = this.GetControl<DateEdit>("enddate");
            this.rad1 = this.GetControl<RadioButton>("rad1");
            this.rad2 = this.GetControl<RadioButton>("rad2");
            Button button1 = this.GetControl<Button>("__button1");
            AllotQueryDetailDateRangeAction that = ((AllotQueryDetailDateRangeAction)(base.Action));
            button1.Click += that.doBtnEnsureClick;
        }
    }
}
