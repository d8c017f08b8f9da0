namespace CarpaClient.Buy
{
    public class StockAnalyseForGoodsDetailForm : Galbenia.Windows.Controls.Form
    {
        internal Galbenia.Windows.Controls.HiddenField otypeParentId1;
        internal Galbenia.Windows.Controls.HiddenField otypeParentId2;
        internal Galbenia.Windows.Controls.HiddenField otypeParentId3;
        internal Galbenia.Windows.Controls.HiddenField otypeParentId4;
        internal Galbenia.Windows.Controls.DateEdit startdate;
        internal Galbenia.Windows.Controls.DateEdit enddate;
        internal Galbenia.Windows.Controls.XWSelectorEdit Branch;
        internal Galbenia.Windows.Controls.XWSelectorEdit sKtype;
        internal Galbenia.Windows.Controls.XWSelectorEdit sBtype;
        internal Galbenia.Windows.Controls.CheckBox DisplayStoped;
        internal Galbenia.Windows.Controls.XWSelectorEdit sPtype;
        internal Galbenia.Windows.Controls.XWSelectorEdit sCtype;
        internal Galbenia.Windows.Controls.XWSelectorEdit sWtype;
        internal Galbenia.Windows.Controls.XWSelectorEdit sOtype1;
        internal Galbenia.Windows.Controls.XWSelectorEdit sOtype2;
        internal Galbenia.Windows.Controls.CheckBox DressGridShowTotal;
        internal Galbenia.Windows.Controls.XWSelectorEdit sOtype3;
        internal Galbenia.Windows.Controls.XWSelectorEdit sOtype4;
        internal Galbenia.Windows.Controls.DropDownEdit Opid2;
        internal Galbenia.Windows.Controls.DropDownEdit Opid3;
        internal Galbenia.Windows.Controls.RadioButtonList rblDisplayMode;
        internal CarpaClient.Controls.DressGrid grid;

        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction()
        {
            this.otypeParentId1 = base.GetControl<Galbenia.Windows.Controls.HiddenField>("otypeParentId1");
            this.otypeParentId2 = base.GetControl<Galbenia.Windows.Controls.HiddenField>("otypeParentId2");
            this.otypeParentId3 = base.GetControl<Galbenia.Windows.Controls.HiddenField>("otypeParentId3");
            this.otypeParentId4 = base.GetControl<Galbenia.Windows.Controls.HiddenField>("otypeParentId4");
            this.startdate = base.GetControl<Galbenia.Windows.Controls.DateEdit>("startdate");
            this.enddate = base.GetControl<Galbenia.Windows.Controls.DateEdit>("enddate");
            this.Branch = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Branch");
            this.sKtype = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sKtype");
            this.sBtype = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sBtype");
            this.DisplayStoped = base.GetControl<Galbenia.Windows.Controls.CheckBox>("DisplayStoped");
            this.sPtype = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sPtype");
            this.sCtype = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sCtype");
            this.sWtype = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sWtype");
            this.sOtype1 = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sOtype1");
            this.sOtype2 = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sOtype2");
            this.DressGridShowTotal = base.GetControl<Galbenia.Windows.Controls.CheckBox>("DressGridShowTotal");
            this.sOtype3 = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sOtype3");
            this.sOtype4 = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sOtype4");
            this.Opid2 = base.GetControl<Galbenia.Windows.Controls.DropDownEdit>("Opid2");
            this.Opid3 = base.GetControl<Galbenia.Windows.Controls.DropDownEdit>("Opid3");
            this.rblDisplayMode = base.GetControl<Galbenia.Windows.Controls.RadioButtonList>("rblDisplayMode");
            Galbenia.Windows.Controls.Button __button1 = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            this.grid = base.GetControl<CarpaClient.Controls.DressGrid>("grid");
            StockAnalyseForGoodsDetailAction theAction = ((StockAnalyseForGoodsDetailAction)(this.Action));
            this.DressGridShowTotal.Change += new System.EventHandler(theAction.DoDressGridShowTotal);
            this.rblDisplayMode.Change += new System.EventHandler(theAction.DoChangeDisplayMode);
            __button1.Click += new System.EventHandler(theAction.ShowData);
        }
    }
}
