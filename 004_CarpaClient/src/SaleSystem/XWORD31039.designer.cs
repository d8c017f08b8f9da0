namespace CarpaClient.SaleSystem {
    public class UQryBPEKSaleOrderPDetailForm : Galbenia.Windows.Controls.Form {
    
        /// <summary>
        /// BranchGroup 控件。
        /// </summary>
        internal Galbenia.Windows.Controls.HPanel BranchGroup;
        
        /// <summary>
        /// startdate 控件。
        /// </summary>
        internal Galbenia.Windows.Controls.DateEdit startdate;
        
        /// <summary>
        /// enddate 控件。
        /// </summary>
        internal Galbenia.Windows.Controls.DateEdit enddate;
        
        /// <summary>
        /// rblDisplayMode 控件。
        /// </summary>
        internal Galbenia.Windows.Controls.RadioButtonList rblDisplayMode;
        
        /// <summary>
        /// sPtype 控件。
        /// </summary>
        internal Galbenia.Windows.Controls.XWSelectorEdit sPtype;
        
        /// <summary>
        /// sKtype 控件。
        /// </summary>
        internal Galbenia.Windows.Controls.XWSelectorEdit sKtype;
        
        /// <summary>
        /// Employee 控件。
        /// </summary>
        internal Galbenia.Windows.Controls.XWSelectorEdit Employee;
        
        /// <summary>
        /// sBtype 控件。
        /// </summary>
        internal Galbenia.Windows.Controls.XWSelectorEdit sBtype;
        
        /// <summary>
        /// grid 控件。
        /// </summary>
        internal CarpaClient.Controls.DressGrid grid;
        
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction() {
                this.BranchGroup = this.GetControl<Galbenia.Windows.Controls.HPanel>("BranchGroup");
                this.startdate = this.GetControl<Galbenia.Windows.Controls.DateEdit>("startdate");
                this.enddate = this.GetControl<Galbenia.Windows.Controls.DateEdit>("enddate");
                this.rblDisplayMode = this.GetControl<Galbenia.Windows.Controls.RadioButtonList>("rblDisplayMode");
                this.sPtype = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sPtype");
                this.sKtype = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sKtype");
                this.Employee = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Employee");
                this.sBtype = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sBtype");
            Galbenia.Windows.Controls.Button __button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
                this.grid = this.GetControl<CarpaClient.Controls.DressGrid>("grid");
            UQryBPEKSaleOrderPDetailAction action = ((UQryBPEKSaleOrderPDetailAction)(this.Action));
            ((Galbenia.Windows.Controls.EditBase)(this.rblDisplayMode)).Change += new System.EventHandler(action.DoChangeDisplayMode);
            ((Galbenia.Windows.Controls.Primitives.ButtonBase)(__button1)).Click += new System.EventHandler(action.doStat);
        }
    }
    public class BusinessReportAccountDetailForm : Galbenia.Windows.Controls.Form {
    
        /// <summary>
        /// Branch 控件。
        /// </summary>
        internal Galbenia.Windows.Controls.XWSelectorEdit Branch;
        
        /// <summary>
        /// startdate 控件。
        /// </summary>
        internal Galbenia.Windows.Controls.DateEdit startdate;
        
        /// <summary>
        /// enddate 控件。
        /// </summary>
        internal Galbenia.Windows.Controls.DateEdit enddate;
        
        /// <summary>
        /// ifshowred 控件。
        /// </summary>
        internal Galbenia.Windows.Controls.CheckBox ifshowred;
        
        /// <summary>
        /// balance 控件。
        /// </summary>
        internal Galbenia.Windows.Controls.Label balance;
        
        /// <summary>
        /// grid 控件。
        /// </summary>
        internal Galbenia.Windows.Controls.XWGrid grid;
        
        /// <summary>
        /// btnBill 控件。
        /// </summary>
        internal Galbenia.Windows.Controls.Button btnBill;
        
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction() {
                this.Branch = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Branch");
                this.startdate = this.GetControl<Galbenia.Windows.Controls.DateEdit>("startdate");
                this.enddate = this.GetControl<Galbenia.Windows.Controls.DateEdit>("enddate");
                this.ifshowred = this.GetControl<Galbenia.Windows.Controls.CheckBox>("ifshowred");
            Galbenia.Windows.Controls.Button __button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
                this.balance = this.GetControl<Galbenia.Windows.Controls.Label>("balance");
                this.grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
                this.btnBill = this.GetControl<Galbenia.Windows.Controls.Button>("btnBill");
            BusinessReportAccountDetailAction action = ((BusinessReportAccountDetailAction)(this.Action));
            ((Galbenia.Windows.Controls.Primitives.ButtonBase)(__button1)).Click += new System.EventHandler(action.doStat);
            ((Galbenia.Windows.Controls.DataGrid)(this.grid)).RowDoubleClick += new System.EventHandler(action.doShowBill);
            ((Galbenia.Windows.Controls.DataGrid)(this.grid)).RowRendering += new System.EventHandler<Galbenia.Windows.Controls.DataGridRowRenderingEventArgs>(action.doRowRendering);
            ((Galbenia.Windows.Controls.Primitives.ButtonBase)(this.btnBill)).Click += new System.EventHandler(action.doShowBill);
        }
    }
}
