using System;
using System.Collections;
using Carpa.Collections;
using CarpaClient.Plug;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using CarpaServer.Teller.Proxy;
using CarpaClient.Common;

namespace CarpaClient.Teller
{
    /// <summary>
    /// 银行对账单查询条件: OK opens the bank statement detail with the conditions (or, with page
    /// parameter "notre" 1, returns them to the detail that asked); a chosen bank account lists
    /// its currencies, as in the journal detail's conditions.
    /// </summary>
    public class TEBankStatementDetailInputAction : ReportBasePager<TEBankStatementDetailInputForm, TEBankStatementDetailInputServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            this.Form.startDate.Value = DateTime.Today;
            this.Form.endDate.Value = DateTime.Today;
            this.Form.AccountCurrency.Value = 0;
        }

        internal void doConfirm(object sender, EventArgs e)
        {
            IHashObject data = this.Form.SaveData();
            if (this.Form.startDate.Value != null && this.Form.endDate.Value != null
                && Convert.ToDateTime(this.Form.startDate.Value) > Convert.ToDateTime(this.Form.endDate.Value))
            {
                MessageBox.Show("起始日期大于截至日期，请调整！");
                return;
            }
            if (UserConfig.saveinput)
            {
                schemeEvent.DefaultSchemeRegClick(true);
            }
            if (PageParams.GetValue<int>("notre") == 1) { this.Form.DoOk(); return; }
            new ActionFormEvent().doExecuteMdiClose(ObjectFactory.Create<PageAction>(typeof(TEBankStatementDetailAction)), data, this.Form);
        }

        /// <summary>
        /// Another account set: the bank account chosen under the old one no longer fits.
        /// </summary>
        internal void doStypeChange(object sender, EventArgs e)
        {
            this.Form.BankAccountId.Value = null;
            this.Form.BankAccountId.Text = null;
            this.Form.BankAccountNo.Value = null;
            this.Form.Afullname.Value = null;
        }

        /// <summary>
        /// The account number and the account's name come with the chosen bank account.
        /// </summary>
        internal void doBankAccountSelected(object sender, SelectorSelectedEventArgs e)
        {
            TEBankAccountSelectorAction action = e.Form.Action as TEBankAccountSelectorAction;
            this.Form.BankAccountNo.Value = action.ReturnValue.GetValue<string>("accountnumber", "");
            this.Form.Afullname.Value = action.ReturnValue.GetValue<string>("afullname", "");
        }

        internal void doBankAccountChange(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(Form.BankAccountId.Text) || Form.BankAccountId.Value == null || string.IsNullOrEmpty(Form.BankAccountId.Value.ToString()))
                return;
            this.Service.GetAccountCurrencyByBankAccount(Form.BankAccountId.Value.ToString(),
                delegate(IHashObject result)
                {
                    AccountCurrencyItemsBind(result);
                    this.Form.AccountCurrency.Value = 0;
                });
        }

        internal void doBankAccountDataBind(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(Form.BankAccountId.Text) || Form.BankAccountId.Value == null || string.IsNullOrEmpty(Form.BankAccountId.Value.ToString()))
                return;
            this.Service.GetAccountCurrencyByBankAccount(Form.BankAccountId.Value.ToString(),
                delegate(IHashObject result)
                {
                    AccountCurrencyItemsBind(result);
                    if (Form.DataSource is HashObject)
                        this.Form.AccountCurrency.Value = ((HashObject)Form.DataSource).GetValue<Int32>("cid", 0);
                    else
                        this.Form.AccountCurrency.Value = 0;
                });
        }

        /// <summary>
        /// The account's currencies ("allcid", else its one currency), then 综合本位币 (0).
        /// </summary>
        private void AccountCurrencyItemsBind(IHashObject result)
        {
            this.Form.AccountCurrency.Items.Clear();
            if (result.ContainsKey("allcid"))
            {
                foreach (IHashObject cz in (IList)result["allcid"])
                    this.Form.AccountCurrency.Items.Add(new ListItem()
                    {
                        Text = cz.GetValue<string>("fullname") + "(" + cz.GetValue<string>("usercode") + ")",
                        Value = cz.GetValue<Int32>("cid")
                    });
            }
            else
                this.Form.AccountCurrency.Items.Add(new ListItem()
                {
                    Text = result.GetValue<string>("fullname") + "(" + result.GetValue<string>("usercode") + ")",
                    Value = result.GetValue<Int32>("cid")
                });
            this.Form.AccountCurrency.Items.Add(new ListItem() { Text = "综合本位币", Value = 0 });
            this.Form.AccountCurrency.Value = 0;
        }

        public TEBankStatementDetailInputAction(TEBankStatementDetailInputForm form) : base(form) { }

        public TEBankStatementDetailInputAction() { }

        protected override TEBankStatementDetailInputForm CreateForm()
        {
            return GamlReader.LoadForm<TEBankStatementDetailInputForm>("Teller/TEBankStatementDetailInput.gaml");
        }
    }
}
