#pragma warning disable 1591

namespace CarpaClient.Vch {
    /// <summary>
    /// RetailBillSelInfoForm
    /// </summary>
    public class RetailBillSelInfoForm : Galbenia.Windows.Controls.Form {
        internal Galbenia.Windows.Controls.HiddenField Discount;
        internal Galbenia.Windows.Controls.HiddenField SysDiscount;
        internal Galbenia.Windows.Controls.HiddenField PriceType;
        internal Galbenia.Windows.Controls.HiddenField Atypeid;
        internal Galbenia.Windows.Controls.HiddenField AfullName;
        internal Galbenia.Windows.Controls.HiddenField BillType;
        internal Galbenia.Windows.Controls.HiddenField Cid;
        internal Galbenia.Windows.Controls.HiddenField Rate;
        internal Galbenia.Windows.Controls.HiddenField Sysrow;
        internal Galbenia.Windows.Controls.SelectorEdit Btype;
        internal Galbenia.Windows.Controls.SelectorEdit Stock;
        internal Galbenia.Windows.Controls.SelectorEdit Employee;
        internal Galbenia.Windows.Controls.HPanel StypePanel;
        internal Galbenia.Windows.Controls.SelectorEdit Subsite;
        internal Galbenia.Windows.Controls.SelectorEdit Department;
        internal Galbenia.Windows.Controls.Button Confirm;

        protected override void InitializeAction() {
            this.Discount = this.GetControl<Galbenia.Windows.Controls.HiddenField>("Discount");
            this.SysDiscount = this.GetControl<Galbenia.Windows.Controls.HiddenField>("SysDiscount");
            this.PriceType = this.GetControl<Galbenia.Windows.Controls.HiddenField>("PriceType");
            this.Atypeid = this.GetControl<Galbenia.Windows.Controls.HiddenField>("Atypeid");
            this.AfullName = this.GetControl<Galbenia.Windows.Controls.HiddenField>("AfullName");
            this.BillType = this.GetControl<Galbenia.Windows.Controls.HiddenField>("BillType");
            this.Cid = this.GetControl<Galbenia.Windows.Controls.HiddenField>("Cid");
            this.Rate = this.GetControl<Galbenia.Windows.Controls.HiddenField>("Rate");
            this.Sysrow = this.GetControl<Galbenia.Windows.Controls.HiddenField>("Sysrow");
            this.Btype = this.GetControl<Galbenia.Windows.Controls.SelectorEdit>("Btype");
            this.Stock = this.GetControl<Galbenia.Windows.Controls.SelectorEdit>("Stock");
            this.Employee = this.GetControl<Galbenia.Windows.Controls.SelectorEdit>("Employee");
            this.StypePanel = this.GetControl<Galbenia.Windows.Controls.HPanel>("StypePanel");
            this.Subsite = this.GetControl<Galbenia.Windows.Controls.SelectorEdit>("Subsite");
            this.Department = this.GetControl<Galbenia.Windows.Controls.SelectorEdit>("Department");
            this.Confirm = this.GetControl<Galbenia.Windows.Controls.Button>("Confirm");
            RetailBillSelInfoAction action = ((RetailBillSelInfoAction)(this.Action));
            this.Btype.EnterPress += new System.EventHandler<Galbenia.Windows.Controls.EnterPressEventArgs>(action.doBtypeSelectorEnterPress);
            this.Btype.ButtonClick += new System.EventHandler(action.doBillDataSelectorInit);
            this.Btype.SelectorSelected += new System.EventHandler<Galbenia.Windows.Controls.SelectorSelectedEventArgs>(action.doBtypeSelectorSelected);
            this.Stock.EnterPress += new System.EventHandler<Galbenia.Windows.Controls.EnterPressEventArgs>(action.doKtypeSelectorEnterPress);
            this.Stock.ButtonClick += new System.EventHandler(action.doBillDataSelectorInit);
            this.Stock.SelectorSelected += new System.EventHandler<Galbenia.Windows.Controls.SelectorSelectedEventArgs>(action.doKtypeSelectorSelected);
            this.Employee.EnterPress += new System.EventHandler<Galbenia.Windows.Controls.EnterPressEventArgs>(action.doEtypeSelectorEnterPress);
            this.Employee.ButtonClick += new System.EventHandler(action.doBillDataSelectorInit);
            this.Employee.SelectorSelected += new System.EventHandler<Galbenia.Windows.Controls.SelectorSelectedEventArgs>(action.doEtypeSelectorSelected);
            this.Confirm.Click += new System.EventHandler(action.doConfirm);
        }
    }
}

#pragma warning restore 1591
