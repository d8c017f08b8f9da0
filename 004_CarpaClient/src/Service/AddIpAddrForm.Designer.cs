namespace CarpaClient.Service {
    using Galbenia.Windows.Controls;
    using Carpa.Silverlight;
    using Carpa.Silverlight.Framework;
    
    
    public partial class AddIpAddrForm : Form {
        
        internal HiddenField etypeID;
        
        internal NumberEdit i1;
        
        internal NumberEdit i2;
        
        internal NumberEdit i3;
        
        internal NumberEdit i4;

        internal NumberEdit i5;

        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction() {
            this.etypeID = this.GetControl<HiddenField>("etypeID");
            this.i1 = this.GetControl<NumberEdit>("i1");
            this.i2 = this.GetControl<NumberEdit>("i2");
            this.i3 = this.GetControl<NumberEdit>("i3");
            this.i4 = this.GetControl<NumberEdit>("i4");
            this.i5 = this.GetControl<NumberEdit>("i5");
            Button button1 = this.GetControl<Button>("__button1");
            AddIpAddrAction that = ((AddIpAddrAction)(base.Action));
            this.i1.Change += that.doTextChanged;
            this.i2.Change += that.doTextChanged;
            this.i3.Change += that.doTextChanged;
            this.i4.Change += that.doTextChanged;
            this.i5.Change += that.doTextChanged;
            button1.Click += that.save;
        }
    }
}
