using System;

namespace CarpaClient.Common
{
    public class OldBillForm : Galbenia.Windows.Controls.Form
    {
        internal Galbenia.Windows.Controls.HiddenField billType;

        internal Galbenia.Windows.Controls.HiddenField limitCost;

        internal Galbenia.Windows.Controls.DateEdit startDate;

        internal Galbenia.Windows.Controls.DateEdit endDate;

        internal Galbenia.Windows.Controls.RadioButton saleBill;

        internal Galbenia.Windows.Controls.RadioButton IniBill;

        internal Galbenia.Windows.Controls.HPanel stypePanel;

        internal Galbenia.Windows.Controls.XWSelectorEdit stype;

        internal Galbenia.Windows.Controls.DropDownEdit Currency;

        internal Galbenia.Windows.Controls.XWSelectorEdit btypeid;

        internal Galbenia.Windows.Controls.XWSelectorEdit etypeid;

        internal Galbenia.Windows.Controls.RadioButton retailBill;

        internal Galbenia.Windows.Controls.XWSelectorEdit btypeid1;

        internal Galbenia.Windows.Controls.XWSelectorEdit ptypeid;

        internal Galbenia.Windows.Controls.Button btnSearch;

        internal Galbenia.Windows.Controls.TextEdit explain;

        internal Galbenia.Windows.Controls.TextEdit comment;

        internal Galbenia.Windows.Controls.XWSelectorEdit ktypeid;

        internal Galbenia.Windows.Controls.XWSelectorEdit areatypeid;

        internal Galbenia.Windows.Controls.XWSelectorEdit checkeFullName;

        internal Galbenia.Windows.Controls.XWGrid grid;

        internal Galbenia.Windows.Controls.Button btnConfirm;

        internal Galbenia.Windows.Controls.XWGrid grid1;

        internal Galbenia.Windows.Controls.Button btnConfirm1;

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction()
        {
            this.billType = base.GetControl<Galbenia.Windows.Controls.HiddenField>("billType");
            this.limitCost = base.GetControl<Galbenia.Windows.Controls.HiddenField>("limitCost");
            this.startDate = base.GetControl<Galbenia.Windows.Controls.DateEdit>("startDate");
            this.endDate = base.GetControl<Galbenia.Windows.Controls.DateEdit>("endDate");
            this.saleBill = base.GetControl<Galbenia.Windows.Controls.RadioButton>("saleBill");
            this.IniBill = base.GetControl<Galbenia.Windows.Controls.RadioButton>("IniBill");
            this.stypePanel = base.GetControl<Galbenia.Windows.Controls.HPanel>("stypePanel");
            this.stype = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("stype");
            this.Currency = base.GetControl<Galbenia.Windows.Controls.DropDownEdit>("Currency");
            this.btypeid = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("btypeid");
            this.etypeid = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("etypeid");
            this.retailBill = base.GetControl<Galbenia.Windows.Controls.RadioButton>("retailBill");
            this.btypeid1 = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("btypeid1");
            this.ptypeid = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("ptypeid");
            this.btnSearch = base.GetControl<Galbenia.Windows.Controls.Button>("btnSearch");
            this.explain = base.GetControl<Galbenia.Windows.Controls.TextEdit>("explain");
            this.comment = base.GetControl<Galbenia.Windows.Controls.TextEdit>("comment");
            this.ktypeid = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("ktypeid");
            this.areatypeid = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("areatypeid");
            this.checkeFullName = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("checkeFullName");
            this.grid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            Galbenia.Windows.Controls.MultiSelectColumn multiSelectColumn1;
            multiSelectColumn1 = base.GetControl<Galbenia.Windows.Controls.MultiSelectColumn>("__卍grid卍multiSelectColumn1");
            this.btnConfirm = base.GetControl<Galbenia.Windows.Controls.Button>("btnConfirm");
            this.grid1 = base.GetControl<Galbenia.Windows.Controls.XWGrid>("grid1");
            Galbenia.Windows.Controls.XWNumberColumn xWNumberColumn1;
            xWNumberColumn1 = base.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍grid1卍xWNumberColumn1");
            Galbenia.Windows.Controls.XWNumberColumn xWNumberColumn2;
            xWNumberColumn2 = base.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍grid1卍xWNumberColumn2");
            Galbenia.Windows.Controls.XWNumberColumn xWNumberColumn3;
            xWNumberColumn3 = base.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍grid1卍xWNumberColumn3");
            Galbenia.Windows.Controls.XWNumberColumn xWNumberColumn4;
            xWNumberColumn4 = base.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍grid1卍xWNumberColumn4");
            Galbenia.Windows.Controls.XWNumberColumn xWNumberColumn5;
            xWNumberColumn5 = base.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍grid1卍xWNumberColumn5");
            Galbenia.Windows.Controls.XWNumberColumn xWNumberColumn6;
            xWNumberColumn6 = base.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍grid1卍xWNumberColumn6");
            Galbenia.Windows.Controls.XWNumberColumn xWNumberColumn7;
            xWNumberColumn7 = base.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍grid1卍xWNumberColumn7");
            this.btnConfirm1 = base.GetControl<Galbenia.Windows.Controls.Button>("btnConfirm1");
            OldBillAction action;
            action = ((OldBillAction)(this.Action));
            base.Loaded += new System.EventHandler(action.doLoaded);
            this.saleBill.Click += new System.EventHandler(action.doChange);
            this.IniBill.Click += new System.EventHandler(action.doChange);
            this.retailBill.Click += new System.EventHandler(action.doChange);
            this.btnSearch.Click += new System.EventHandler(action.doSearch);
            this.grid.AfterDataBind += new System.EventHandler(action.selectAll);
            this.grid.SelectionChanged += new System.EventHandler(action.onSelect);
            multiSelectColumn1.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doChkChecked);
            this.btnConfirm.Click += new System.EventHandler(action.doConfirm);
            this.grid1.AfterDataBind += new System.EventHandler(action.doAfterDataBind);
            xWNumberColumn1.GetDisplayText += new System.EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(action.doNoCostDisplayText);
            xWNumberColumn2.GetDisplayText += new System.EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(action.doNoCostDisplayText);
            xWNumberColumn3.GetDisplayText += new System.EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(action.doNoCostDisplayText);
            xWNumberColumn4.GetDisplayText += new System.EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(action.doNoCostDisplayText);
            xWNumberColumn5.GetDisplayText += new System.EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(action.doNoCostDisplayText);
            xWNumberColumn6.GetDisplayText += new System.EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(action.doNoCostDisplayText);
            xWNumberColumn7.GetDisplayText += new System.EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(action.doNoCostDisplayText);
            this.btnConfirm1.Click += new System.EventHandler(action.doConfirm1);
        }
    }
}
