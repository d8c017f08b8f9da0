namespace CarpaClient.Buy {
    using Galbenia.Windows.Controls;
    using System.Diagnostics;
    
    
    public partial class LoadInGoodsDetailForm : Form {
        
        internal DateEdit startdate;
        
        internal DateEdit enddate;
        
        internal XWSelectorEdit Branch;
        
        internal XWSelectorEdit sKtype;
        
        internal DropDownEdit Filter;
        
        internal XWSelectorEdit sVtype;
        
        internal XWSelectorEdit sPtype;
        
        internal XWSelectorEdit Employee;
        
        internal XWSelectorEdit sBtype;
        
        internal DropDownEdit Opid2;
        
        internal DropDownEdit Opid3;
        
        internal CheckBox DisplayStoped;
        
        internal XWGrid InGoodsDetailGrid;
        
        [DebuggerNonUserCode()]
        protected override void InitializeAction() {
            this.startdate = this.GetControl<DateEdit>("startdate");
            this.enddate = this.GetControl<DateEdit>("enddate");
            this.Branch = this.GetControl<XWSelectorEdit>("Branch");
            this.sKtype = this.GetControl<XWSelectorEdit>("sKtype");
            this.Filter = this.GetControl<DropDownEdit>("Filter");
            this.sVtype = this.GetControl<XWSelectorEdit>("sVtype");
            this.sPtype = this.GetControl<XWSelectorEdit>("sPtype");
            this.Employee = this.GetControl<XWSelectorEdit>("Employee");
            this.sBtype = this.GetControl<XWSelectorEdit>("sBtype");
            this.Opid2 = this.GetControl<DropDownEdit>("Opid2");
            this.Opid3 = this.GetControl<DropDownEdit>("Opid3");
            this.DisplayStoped = this.GetControl<CheckBox>("DisplayStoped");
            Button __button1 = this.GetControl<Button>("__button1");
            this.InGoodsDetailGrid = this.GetControl<XWGrid>("InGoodsDetailGrid");
            Button __button2 = this.GetControl<Button>("__button2");
            LoadInGoodsDetailAction Action = ((LoadInGoodsDetailAction)(this.Action));
            __button1.Click += Action.ShowData;
            this.InGoodsDetailGrid.RowDoubleClick += Action.LoadBills;
            __button2.Click += Action.LoadBills;
        }
    }
}
