namespace CarpaClient.SalePlan {
    public class SalePlanBillQueryForm : Galbenia.Windows.Controls.Form {
    
        /// <summary>
        /// SalePlanQueryTitle 控件。
        /// </summary>
        internal Galbenia.Windows.Controls.HPanel SalePlanQueryTitle;
        
        /// <summary>
        /// QueryTitle 控件。
        /// </summary>
        internal Galbenia.Windows.Controls.Label QueryTitle;
        
        /// <summary>
        /// nBillStartDate 控件。
        /// </summary>
        internal Galbenia.Windows.Controls.DateEdit nBillStartDate;
        
        /// <summary>
        /// nBillEndDate 控件。
        /// </summary>
        internal Galbenia.Windows.Controls.DateEdit nBillEndDate;
        
        /// <summary>
        /// nBillState 控件。
        /// </summary>
        internal Galbenia.Windows.Controls.DropDownEdit nBillState;
        
        /// <summary>
        /// nAduitor 控件。
        /// </summary>
        internal Galbenia.Windows.Controls.XWSelectorEdit nAduitor;
        
        /// <summary>
        /// nSalePlanId 控件。
        /// </summary>
        internal Galbenia.Windows.Controls.DropDownEdit nSalePlanId;
        
        /// <summary>
        /// nMaker 控件。
        /// </summary>
        internal Galbenia.Windows.Controls.XWSelectorEdit nMaker;
        
        /// <summary>
        /// nBillMaker 控件。
        /// </summary>
        internal Galbenia.Windows.Controls.XWSelectorEdit nBillMaker;
        
        /// <summary>
        /// Grid 控件。
        /// </summary>
        internal Galbenia.Windows.Controls.XWGrid Grid;
        
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction() {
                this.SalePlanQueryTitle = this.GetControl<Galbenia.Windows.Controls.HPanel>("SalePlanQueryTitle");
                this.QueryTitle = this.GetControl<Galbenia.Windows.Controls.Label>("QueryTitle");
                this.nBillStartDate = this.GetControl<Galbenia.Windows.Controls.DateEdit>("nBillStartDate");
                this.nBillEndDate = this.GetControl<Galbenia.Windows.Controls.DateEdit>("nBillEndDate");
                this.nBillState = this.GetControl<Galbenia.Windows.Controls.DropDownEdit>("nBillState");
                this.nAduitor = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("nAduitor");
                this.nSalePlanId = this.GetControl<Galbenia.Windows.Controls.DropDownEdit>("nSalePlanId");
                this.nMaker = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("nMaker");
                this.nBillMaker = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("nBillMaker");
            Galbenia.Windows.Controls.Button __button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
                this.Grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("Grid");
            Galbenia.Windows.Controls.Button __button2 = this.GetControl<Galbenia.Windows.Controls.Button>("__button2");
            Galbenia.Windows.Controls.Button __button3 = this.GetControl<Galbenia.Windows.Controls.Button>("__button3");
            Galbenia.Windows.Controls.Button __button4 = this.GetControl<Galbenia.Windows.Controls.Button>("__button4");
            Galbenia.Windows.Controls.Button __button5 = this.GetControl<Galbenia.Windows.Controls.Button>("__button5");
            Galbenia.Windows.Controls.Button __button6 = this.GetControl<Galbenia.Windows.Controls.Button>("__button6");
            Galbenia.Windows.Controls.Button __button7 = this.GetControl<Galbenia.Windows.Controls.Button>("__button7");
            SalePlanBillQueryAction action = ((SalePlanBillQueryAction)(this.Action));
            ((Galbenia.Windows.Controls.Primitives.ButtonBase)(__button1)).Click += new System.EventHandler(action.doSearch);
            ((Galbenia.Windows.Controls.DataGrid)(this.Grid)).RowDoubleClick += new System.EventHandler(action.doLook);
            ((Galbenia.Windows.Controls.Primitives.ButtonBase)(__button2)).Click += new System.EventHandler(action.doEdit);
            ((Galbenia.Windows.Controls.Primitives.ButtonBase)(__button3)).Click += new System.EventHandler(action.doDele);
            ((Galbenia.Windows.Controls.Primitives.ButtonBase)(__button4)).Click += new System.EventHandler(action.doAduit);
            ((Galbenia.Windows.Controls.Primitives.ButtonBase)(__button5)).Click += new System.EventHandler(action.doChangeAduit);
            ((Galbenia.Windows.Controls.Primitives.ButtonBase)(__button6)).Click += new System.EventHandler(action.doEnd);
            ((Galbenia.Windows.Controls.Primitives.ButtonBase)(__button7)).Click += new System.EventHandler(action.doResume);
        }
    }
}
