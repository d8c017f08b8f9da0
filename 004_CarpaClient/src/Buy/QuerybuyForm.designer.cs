namespace CarpaClient.Buy {
    public class QuerybuyForm : Galbenia.Windows.Controls.Form {
    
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
        /// Employee 控件。
        /// </summary>
        internal Galbenia.Windows.Controls.XWSelectorEdit Employee;
        
        /// <summary>
        /// sPtype 控件。
        /// </summary>
        internal Galbenia.Windows.Controls.XWSelectorEdit sPtype;
        
        /// <summary>
        /// sBtype 控件。
        /// </summary>
        internal Galbenia.Windows.Controls.XWSelectorEdit sBtype;
        
        /// <summary>
        /// Filter 控件。
        /// </summary>
        internal Galbenia.Windows.Controls.DropDownEdit Filter;
        
        /// <summary>
        /// Opid2 控件。
        /// </summary>
        internal Galbenia.Windows.Controls.DropDownEdit Opid2;
        
        /// <summary>
        /// Opid3 控件。
        /// </summary>
        internal Galbenia.Windows.Controls.DropDownEdit Opid3;
        
        /// <summary>
        /// QuerybuyGrid 控件。
        /// </summary>
        internal Galbenia.Windows.Controls.XWGrid QuerybuyGrid;
        
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction() {
                this.startdate = this.GetControl<Galbenia.Windows.Controls.DateEdit>("startdate");
                this.enddate = this.GetControl<Galbenia.Windows.Controls.DateEdit>("enddate");
                this.Branch = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Branch");
                this.sKtype = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sKtype");
                this.Employee = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Employee");
                this.sPtype = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sPtype");
                this.sBtype = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sBtype");
                this.Filter = this.GetControl<Galbenia.Windows.Controls.DropDownEdit>("Filter");
                this.Opid2 = this.GetControl<Galbenia.Windows.Controls.DropDownEdit>("Opid2");
                this.Opid3 = this.GetControl<Galbenia.Windows.Controls.DropDownEdit>("Opid3");
            Galbenia.Windows.Controls.Button __button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
                this.QuerybuyGrid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("QuerybuyGrid");
            Galbenia.Windows.Controls.Button __button2 = this.GetControl<Galbenia.Windows.Controls.Button>("__button2");
            Galbenia.Windows.Controls.Button __button3 = this.GetControl<Galbenia.Windows.Controls.Button>("__button3");
            Galbenia.Windows.Controls.Button __button4 = this.GetControl<Galbenia.Windows.Controls.Button>("__button4");
            QuerybuyAction action = ((QuerybuyAction)(this.Action));
            ((Galbenia.Windows.Controls.Primitives.ButtonBase)(__button1)).Click += new System.EventHandler(action.ShowData);
            ((Galbenia.Windows.Controls.Primitives.ButtonBase)(__button2)).Click += new System.EventHandler(action.ShowList);
            ((Galbenia.Windows.Controls.Primitives.ButtonBase)(__button3)).Click += new System.EventHandler(action.ShowDetail);
            ((Galbenia.Windows.Controls.Primitives.ButtonBase)(__button4)).Click += new System.EventHandler(action.ShowGoodsInDetail);
        }
    }
}
