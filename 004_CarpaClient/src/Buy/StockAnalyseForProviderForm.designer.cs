namespace CarpaClient.Buy {
    using Galbenia.Windows.Controls;
    using System.Diagnostics;
    
    
    public partial class StockAnalyseForProviderForm : Form {
        
        internal DateEdit startdate;
        
        internal DateEdit enddate;
        
        internal XWSelectorEdit Branch;
        
        internal XWSelectorEdit sKtype;
        
        internal XWSelectorEdit sBtype;
        
        internal CheckBox DisplayStoped;
        
        internal XWSelectorEdit Employee;
        
        internal XWSelectorEdit sPtype;
        
        internal DropDownEdit Filter;
        
        internal DropDownEdit Opid2;
        
        internal DropDownEdit Opid3;
        
        internal XWGrid grid;
        
        [DebuggerNonUserCode()]
        protected override void InitializeAction() {
            this.startdate = this.GetControl<DateEdit>("startdate");
            this.enddate = this.GetControl<DateEdit>("enddate");
            this.Branch = this.GetControl<XWSelectorEdit>("Branch");
            this.sKtype = this.GetControl<XWSelectorEdit>("sKtype");
            this.sBtype = this.GetControl<XWSelectorEdit>("sBtype");
            this.DisplayStoped = this.GetControl<CheckBox>("DisplayStoped");
            this.Employee = this.GetControl<XWSelectorEdit>("Employee");
            this.sPtype = this.GetControl<XWSelectorEdit>("sPtype");
            this.Filter = this.GetControl<DropDownEdit>("Filter");
            this.Opid2 = this.GetControl<DropDownEdit>("Opid2");
            this.Opid3 = this.GetControl<DropDownEdit>("Opid3");
            Button __button1 = this.GetControl<Button>("__button1");
            this.grid = this.GetControl<XWGrid>("grid");
            Button __button2 = this.GetControl<Button>("__button2");
            Button __button3 = this.GetControl<Button>("__button3");
            Button __button4 = this.GetControl<Button>("__button4");
            StockAnalyseForProviderAction Action = ((StockAnalyseForProviderAction)(this.Action));
            __button1.Click += Action.ShowData;
            __button2.Click += Action.ShowList;
            __button3.Click += Action.ShowDetail;
            __button4.Click += Action.ShowGoodsInDetail;
        }
    }
}
