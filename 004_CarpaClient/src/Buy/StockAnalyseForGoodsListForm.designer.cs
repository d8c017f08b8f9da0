namespace CarpaClient.Buy {
    public class StockAnalyseForGoodsListForm : Galbenia.Windows.Controls.Form {
    
        /// <summary>
        /// otypeParentId1 控件。
        /// </summary>
        internal Galbenia.Windows.Controls.HiddenField otypeParentId1;
        
        /// <summary>
        /// otypeParentId2 控件。
        /// </summary>
        internal Galbenia.Windows.Controls.HiddenField otypeParentId2;
        
        /// <summary>
        /// otypeParentId3 控件。
        /// </summary>
        internal Galbenia.Windows.Controls.HiddenField otypeParentId3;
        
        /// <summary>
        /// otypeParentId4 控件。
        /// </summary>
        internal Galbenia.Windows.Controls.HiddenField otypeParentId4;
        
        /// <summary>
        /// otypeParentId5 控件。
        /// </summary>
        internal Galbenia.Windows.Controls.HiddenField otypeParentId5;
        
        /// <summary>
        /// otypeParentId6 控件。
        /// </summary>
        internal Galbenia.Windows.Controls.HiddenField otypeParentId6;
        
        /// <summary>
        /// otypeParentId7 控件。
        /// </summary>
        internal Galbenia.Windows.Controls.HiddenField otypeParentId7;
        
        /// <summary>
        /// otypeParentId8 控件。
        /// </summary>
        internal Galbenia.Windows.Controls.HiddenField otypeParentId8;
        
        /// <summary>
        /// startdate 控件。
        /// </summary>
        internal Galbenia.Windows.Controls.DateEdit startdate;
        
        /// <summary>
        /// enddate 控件。
        /// </summary>
        internal Galbenia.Windows.Controls.DateEdit enddate;
        
        /// <summary>
        /// Branch 控件。
        /// </summary>
        internal Galbenia.Windows.Controls.XWSelectorEdit Branch;
        
        /// <summary>
        /// sKtype 控件。
        /// </summary>
        internal Galbenia.Windows.Controls.XWSelectorEdit sKtype;
        
        /// <summary>
        /// sBtype 控件。
        /// </summary>
        internal Galbenia.Windows.Controls.XWSelectorEdit sBtype;
        
        /// <summary>
        /// sPtype 控件。
        /// </summary>
        internal Galbenia.Windows.Controls.XWSelectorEdit sPtype;
        
        /// <summary>
        /// sOtype1 控件。
        /// </summary>
        internal Galbenia.Windows.Controls.XWSelectorEdit sOtype1;
        
        /// <summary>
        /// sOtype2 控件。
        /// </summary>
        internal Galbenia.Windows.Controls.XWSelectorEdit sOtype2;
        
        /// <summary>
        /// sOtype3 控件。
        /// </summary>
        internal Galbenia.Windows.Controls.XWSelectorEdit sOtype3;
        
        /// <summary>
        /// sOtype4 控件。
        /// </summary>
        internal Galbenia.Windows.Controls.XWSelectorEdit sOtype4;
        
        /// <summary>
        /// sOtype5 控件。
        /// </summary>
        internal Galbenia.Windows.Controls.XWSelectorEdit sOtype5;
        
        /// <summary>
        /// sOtype6 控件。
        /// </summary>
        internal Galbenia.Windows.Controls.XWSelectorEdit sOtype6;
        
        /// <summary>
        /// DisplayStoped 控件。
        /// </summary>
        internal Galbenia.Windows.Controls.CheckBox DisplayStoped;
        
        /// <summary>
        /// sOtype7 控件。
        /// </summary>
        internal Galbenia.Windows.Controls.XWSelectorEdit sOtype7;
        
        /// <summary>
        /// sOtype8 控件。
        /// </summary>
        internal Galbenia.Windows.Controls.XWSelectorEdit sOtype8;
        
        /// <summary>
        /// Opid2 控件。
        /// </summary>
        internal Galbenia.Windows.Controls.DropDownEdit Opid2;
        
        /// <summary>
        /// Opid3 控件。
        /// </summary>
        internal Galbenia.Windows.Controls.DropDownEdit Opid3;
        
        /// <summary>
        /// grid 控件。
        /// </summary>
        internal Galbenia.Windows.Controls.XWGrid grid;
        
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction() {
                this.otypeParentId1 = this.GetControl<Galbenia.Windows.Controls.HiddenField>("otypeParentId1");
                this.otypeParentId2 = this.GetControl<Galbenia.Windows.Controls.HiddenField>("otypeParentId2");
                this.otypeParentId3 = this.GetControl<Galbenia.Windows.Controls.HiddenField>("otypeParentId3");
                this.otypeParentId4 = this.GetControl<Galbenia.Windows.Controls.HiddenField>("otypeParentId4");
                this.otypeParentId5 = this.GetControl<Galbenia.Windows.Controls.HiddenField>("otypeParentId5");
                this.otypeParentId6 = this.GetControl<Galbenia.Windows.Controls.HiddenField>("otypeParentId6");
                this.otypeParentId7 = this.GetControl<Galbenia.Windows.Controls.HiddenField>("otypeParentId7");
                this.otypeParentId8 = this.GetControl<Galbenia.Windows.Controls.HiddenField>("otypeParentId8");
                this.startdate = this.GetControl<Galbenia.Windows.Controls.DateEdit>("startdate");
                this.enddate = this.GetControl<Galbenia.Windows.Controls.DateEdit>("enddate");
                this.Branch = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Branch");
                this.sKtype = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sKtype");
                this.sBtype = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sBtype");
                this.sPtype = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sPtype");
                this.sOtype1 = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sOtype1");
                this.sOtype2 = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sOtype2");
                this.sOtype3 = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sOtype3");
                this.sOtype4 = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sOtype4");
                this.sOtype5 = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sOtype5");
                this.sOtype6 = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sOtype6");
                this.DisplayStoped = this.GetControl<Galbenia.Windows.Controls.CheckBox>("DisplayStoped");
                this.sOtype7 = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sOtype7");
                this.sOtype8 = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sOtype8");
                this.Opid2 = this.GetControl<Galbenia.Windows.Controls.DropDownEdit>("Opid2");
                this.Opid3 = this.GetControl<Galbenia.Windows.Controls.DropDownEdit>("Opid3");
            Galbenia.Windows.Controls.Button __button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
                this.grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            Galbenia.Windows.Controls.Button __button2 = this.GetControl<Galbenia.Windows.Controls.Button>("__button2");
            StockAnalyseForGoodsListAction action = ((StockAnalyseForGoodsListAction)(this.Action));
            ((Galbenia.Windows.Controls.Primitives.ButtonBase)(__button1)).Click += new System.EventHandler(action.ShowData);
            ((Galbenia.Windows.Controls.Primitives.ButtonBase)(__button2)).Click += new System.EventHandler(action.GraphAnalyse);
        }
    }
}
