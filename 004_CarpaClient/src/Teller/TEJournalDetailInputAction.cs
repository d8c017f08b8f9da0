/*
 * Handles the input form for a teller journal detail query, covering setup, validation and
 * hand-off to the result page. Before a saved scheme is bound, the flow-number keys are ensured to
 * exist. Confirm checks the date order, fills a single given flow number into both ends, rejects a
 * reversed range and then either closes with OK or opens TEJournalDetailAction with the data.
 * Picking a bank account or an account calls the service for its currencies.
 * AccountCurrencyItemsBind rebuilds the currency list from that reply, always ending with a
 * base-currency entry of value 0.
 */
using System;
using System.Collections.Generic;
using Carpa.Collections;
using CarpaClient.Plug;
using System.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using CarpaClient.Vch;


namespace CarpaClient.Teller
{
    public class TEJournalDetailInputAction : ReportBasePager<TEJournalDetailInputForm, CarpaServer.Teller.Proxy.TEJournalDetailInputServiceProxy>
    {
        public override void Initialize()
        {
            // inputtype is assigned before base.Initialize runs, so it is already set for anything
            // the base setup reads.
            this.inputtype = PageParams.GetValue<string>("iscash", "1");
            base.Initialize();
            // An iscash value of 0 gives a scheme grid height of 314. Any other value, including
            // the default 1, gives 216.
            this.Form.SchemeGrid.Height = PageParams.GetValue<int>("iscash", 1) == 0 ? 314 : 216;
            this.Form.startDate.Value = DateTime.Today;
            this.Form.endDate.Value = DateTime.Today;
            // The value 0 matches the base-currency item that AccountCurrencyItemsBind always
            // appends.
            this.Form.AccountCurrency.Value = 0;
        }

        protected override void doBeforeSchemeDataBind(CarpaClient.SelectScheme.SchemeAppEventArgs e)
        {
            //为了配合远端的check而在此处设空值
            if (!e.DataSource.ContainsKey("flownostart")) e.DataSource["flownostart"] = null;
            if (!e.DataSource.ContainsKey("flownoend")) e.DataSource["flownoend"] = null;
        }


        internal void doConfirm(object sender, EventArgs e)
        {
            IHashObject data = this.Form.SaveData();
            if (data.GetValue<DateTime>("businessdatestart") > data.GetValue<DateTime>("businessdateend"))
            {
                MessageBox.Show("起始日期大于截至日期，请调整！");
                return;
            }
            // If only one end is filled, it is copied into the other end and its text box. For
            // example, a start left empty with an end of 15 queries 15 to 15.
            if (string.IsNullOrEmpty(data.GetValue<string>("flownostart", "")))
            {
                data["flownostart"] = data["flownoend"];
                this.Form.txtFrom.Value = data["flownoend"];
            }
            else if (string.IsNullOrEmpty(data.GetValue<string>("flownoend", "")))
            {
                data["flownoend"] = data["flownostart"];
                this.Form.txtTo.Value = data["flownostart"];
            }
            // The ends are compared as decimals, not as strings, so a start of 9 and an end of 10
            // passes. A start of 12 and an end of 5 triggers the alert.
            bool res = (data.GetValue<decimal>("flownostart", 0) > data.GetValue<decimal>("flownoend", 0)) ;
            if (UIUtils.CheckAlert(res, "凭证号起始号不应大于终止号！"))
            {
                // Focus goes to the start box so the user can correct the range, and confirmation
                // stops.
                CursorControl.CheckControl(this.Form.txtFrom);
                return;
            }
            if (UserConfig.saveinput)
            {
                schemeEvent.DefaultSchemeRegClick(true);
            }
            // With notre equal to 1, the form only closes with OK. Otherwise the result page is
            // opened with the data and this form is closed through doExecuteMdiClose.
            if (PageParams.GetValue<int>("notre") == 1) { this.Form.DoOk(); return; }
            ActionFormEvent af = new ActionFormEvent();
            af.doExecuteMdiClose(ObjectFactory.Create<PageAction>(typeof(TEJournalDetailAction)),
                                 data, this.Form);
        }
        internal void doStypeChange(object sender, EventArgs e)
        {
            // Both account pickers are cleared because the account currency lookup passes the
            // current Stype value. A selection made under another stype would no longer match.
            this.Form.Batypeid.Value = null;
            this.Form.Batypeid.Text = null;
            this.Form.TeAtype.Value = null;
            this.Form.TeAtype.Text = null;
        }

        /// <summary>
        /// 币种切换后列表数据的绑定（账户币种和分户币种）
        /// </summary>
        private void AccountCurrencyItemsBind(IHashObject result)
        {   //分户币种
            // The list is cleared first so that repeated selections do not pile up items. A reply
            // holding "allcid" adds one item per currency in that list, while any other reply adds
            // a single item from its own fullname, usercode and cid. For example, two entries in
            // allcid give three items once the base-currency item is added.
            this.Form.AccountCurrency.Items.Clear();
            if (result.ContainsKey("allcid"))
            {
                IList list = (IList)result["allcid"];
                foreach (IHashObject cz in list)
                    this.Form.AccountCurrency.Items.Add(new ListItem()
                    {
                        Text = cz.GetValue<string>("fullname") + "(" + cz.GetValue<string>("usercode") + ")",
                        Value = cz.GetValue<Int32>("cid")
                    });
            }
            else  //账户币种
                this.Form.AccountCurrency.Items.Add(new ListItem()
                {
                    Text = result.GetValue<string>("fullname") + "(" + result.GetValue<string>("usercode") + ")",
                    Value = result.GetValue<Int32>("cid")
                });
            this.Form.AccountCurrency.Items.Add(new ListItem()
            {
                Text = "综合本位币",
                Value = 0
            });
            this.Form.AccountCurrency.Value = 0;
        }

        internal void doBatypeidChange(object sender, EventArgs e)
        {
            // Skips the service call when the picker text is empty, the value is null, or the
            // value's text is empty.
            if (string.IsNullOrEmpty(Form.Batypeid.Text) || Form.Batypeid.Value == null || string.IsNullOrEmpty(Form.Batypeid.Value.ToString()))
                return;
            this.Service.GetAccountCurrencyByBankAccount(Form.Batypeid.Value.ToString(),
                delegate(IHashObject result)
                {
                    AccountCurrencyItemsBind(result);
                    this.Form.AccountCurrency.Value = 0;
                });
        }

        internal void doBatypeidDataBind(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(Form.Batypeid.Text) || Form.Batypeid.Value == null || string.IsNullOrEmpty(Form.Batypeid.Value.ToString()))
                return;
            this.Service.GetAccountCurrencyByBankAccount(Form.Batypeid.Value.ToString(),
                delegate(IHashObject result)
                {
                    AccountCurrencyItemsBind(result);
                    // The DataBind handlers restore the saved cid when the data source is a
                    // HashObject, falling back to 0. This lets a loaded scheme keep its currency,
                    // whereas a user change resets the selection to base currency.
                    if (Form.DataSource is HashObject)
                        this.Form.AccountCurrency.Value = ((HashObject)Form.DataSource).GetValue<Int32>("cid", 0);
                    else
                        this.Form.AccountCurrency.Value = 0;
                });
        }

        internal void doTeAtypeChange(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(Form.TeAtype.Text) || Form.TeAtype.Value == null || string.IsNullOrEmpty(Form.TeAtype.Value.ToString()))
                return;
            // Unlike the bank-account lookup, this call also sends the Stype value with the
            // account id.
            this.Service.GetAccountCurrencyByAccount(Form.TeAtype.Value.ToString(), Form.Stype.Value.ToString(),
                delegate(IHashObject result)
                {
                    AccountCurrencyItemsBind(result);
                    this.Form.AccountCurrency.Value = 0;
                });
        }

        internal void doTeAtypeDataBind(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(Form.TeAtype.Text) || Form.TeAtype.Value == null || string.IsNullOrEmpty(Form.TeAtype.Value.ToString()))
                return;
            this.Service.GetAccountCurrencyByAccount(Form.TeAtype.Value.ToString(), Form.Stype.Value.ToString(),
                delegate(IHashObject result)
                {
                    AccountCurrencyItemsBind(result);
                    // Same restore rule as the bank-account binding: a HashObject data source
                    // supplies cid (default 0), and anything else selects 0.
                    if (Form.DataSource is HashObject)
                        this.Form.AccountCurrency.Value = ((HashObject)Form.DataSource).GetValue<Int32>("cid", 0);
                    else
                        this.Form.AccountCurrency.Value = 0;
                });
        }

        public TEJournalDetailInputAction(TEJournalDetailInputForm form) : base(form) { }

        public TEJournalDetailInputAction() { }

        protected override TEJournalDetailInputForm CreateForm()
        {
            return GamlReader.LoadForm<TEJournalDetailInputForm>("Teller/TEJournalDetailInput.gaml");
        }
    }
}
