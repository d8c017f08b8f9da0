namespace CarpaClient.Common
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Ink;
    using System.Windows.Media.Animation;
    using Galbenia.Windows.Controls;
    
    public class LoadBillForm : Form
    {
        
        internal Galbenia.Windows.Controls.HiddenField billtype;
        
        internal Galbenia.Windows.Controls.DateEdit startDate;
        
        internal Galbenia.Windows.Controls.DateEdit endDate;
        
        internal Galbenia.Windows.Controls.Button btnQuery;
        
        internal Galbenia.Windows.Controls.HPanel stypePanel;
        
        internal Galbenia.Windows.Controls.XWSelectorEdit stype;
        
        internal Galbenia.Windows.Controls.DropDownEdit Currency;
        
        internal Galbenia.Windows.Controls.XWSelectorEdit btypeFullName;
        
        internal Galbenia.Windows.Controls.XWSelectorEdit etypeFullName;
        
        internal Galbenia.Windows.Controls.XWSelectorEdit Denominated;
        
        internal Galbenia.Windows.Controls.TextEdit billcode;
        
        internal Galbenia.Windows.Controls.XWSelectorEdit dtypeFullName;
        
        internal Galbenia.Windows.Controls.XWGrid grid;
        
        internal Galbenia.Windows.Controls.Button showLendBill;
        
        internal Galbenia.Windows.Controls.Button btnConfirm;
        
        protected override void InitializeAction()
        {
            this.billtype = base.GetControl<Galbenia.Windows.Controls.HiddenField>("billtype");
            this.startDate = base.GetControl<Galbenia.Windows.Controls.DateEdit>("startDate");
            this.endDate = base.GetControl<Galbenia.Windows.Controls.DateEdit>("endDate");
            this.btnQuery = base.GetControl<Galbenia.Windows.Controls.Button>("btnQuery");
            this.stypePanel = base.GetControl<Galbenia.Windows.Controls.HPanel>("stypePanel");
            this.stype = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("stype");
            this.Currency = base.GetControl<Galbenia.Windows.Controls.DropDownEdit>("Currency");
            this.btypeFullName = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("btypeFullName");
            this.etypeFullName = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("etypeFullName");
            this.Denominated = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Denominated");
            this.billcode = base.GetControl<Galbenia.Windows.Controls.TextEdit>("billcode");
            this.dtypeFullName = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("dtypeFullName");
            this.grid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            this.showLendBill = base.GetControl<Galbenia.Windows.Controls.Button>("showLendBill");
            this.btnConfirm = base.GetControl<Galbenia.Windows.Controls.Button>("btnConfirm");
            LoadBillAction action = ((LoadBillAction)(this.Action));
            Loaded += new EventHandler(action.Loaded);
            btnQuery.Click += new EventHandler(action.doQuery);
            grid.RowDoubleClick += new EventHandler(action.doConfirm);
            showLendBill.Click += new EventHandler(action.doShowBill);
            btnConfirm.Click += new EventHandler(action.doConfirm);
        }
    }
}
