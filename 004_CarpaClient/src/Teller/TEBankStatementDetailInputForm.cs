/*
 * Connects a bank statement detail input form to its TEBankStatementDetailInputAction. It fetches
 * scheme controls, two selector edits, hidden fields, a date range, a currency drop-down, text
 * edits and buttons by name. It keeps all but one selector in internal fields. It then routes
 * selector events and the OK click to handlers on the action. The BankAccountId selector carries
 * the most wiring, with three separate events subscribed.
 */
using System;
using System.Windows;
using Galbenia.Windows.Controls;
using System.Diagnostics;

namespace CarpaClient.Teller
{
    public class TEBankStatementDetailInputForm : Form
    {
        [DebuggerNonUserCode()]
        protected override void InitializeAction()
        {
            this.schemePanel = base.GetControl<VPanel>("schemePanel");
            this.SchemeGrid = base.GetControl<DataGrid>("SchemeGrid");
            this.saveAsScheme = base.GetControl<Button>("saveAsScheme");
            this.delectScheme = base.GetControl<Button>("delectScheme");
            this.showScheme = base.GetControl<SpeedButton>("showScheme");
            // This selector is held only as a local because its Change subscription is the only
            // use made of it here.
            XWSelectorEdit __xWSelectorEdit1 = base.GetControl<XWSelectorEdit>("__xWSelectorEdit1");
            this.BankAccountId = base.GetControl<XWSelectorEdit>("BankAccountId");
            this.BankAccountNo = base.GetControl<HiddenField>("BankAccountNo");
            this.Afullname = base.GetControl<HiddenField>("Afullname");
            this.startDate = base.GetControl<DateEdit>("startDate");
            this.endDate = base.GetControl<DateEdit>("endDate");
            this.AccountCurrency = base.GetControl<DropDownEdit>("AccountCurrency");
            this.Teller = base.GetControl<TextEdit>("Teller");
            this.BusinessID = base.GetControl<TextEdit>("BusinessID");
            this.defaultScheme = base.GetControl<Button>("defaultScheme");
            this.btnOk = base.GetControl<Button>("btnOk");

            TEBankStatementDetailInputAction action = (TEBankStatementDetailInputAction) base.Action;

            // A change in the unnamed selector goes to doStypeChange.
            __xWSelectorEdit1.Change += new EventHandler(action.doStypeChange);
            // BankAccountId reports a pick from its selector, a value change and data binding to
            // three distinct handlers. The pick handler gets the generic
            // SelectorSelectedEventArgs.
            this.BankAccountId.SelectorSelected += new EventHandler<SelectorSelectedEventArgs>(action.doBankAccountSelected);
            this.BankAccountId.Change += new EventHandler(action.doBankAccountChange);
            this.BankAccountId.DataBind += new EventHandler(action.doBankAccountDataBind);
            // Of the buttons fetched, only btnOk gets a handler here. The scheme and
            // default-scheme buttons are stored without subscriptions.
            this.btnOk.Click += new EventHandler(action.doConfirm);
        }
        
        internal VPanel schemePanel;

        internal DataGrid SchemeGrid;

        internal Button saveAsScheme;

        internal Button delectScheme;

        internal SpeedButton showScheme;

        internal XWSelectorEdit BankAccountId;

        internal HiddenField BankAccountNo;

        internal HiddenField Afullname;

        internal DateEdit startDate;

        internal DateEdit endDate;

        internal DropDownEdit AccountCurrency;

        internal TextEdit Teller;

		internal TextEdit BusinessID;
		
		internal Button defaultScheme;
		
		internal Button btnOk;
    }
}
