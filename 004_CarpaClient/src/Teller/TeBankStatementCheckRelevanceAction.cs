/*
 * Bank reconciliation screen that matches journal entries against bank statement lines. Choosing a
 * bank account fills the currency list through an asynchronous service call. doQuery loads both
 * grids with one shared query. Manual reconciliation sends the ids of the rows selected in both
 * grids. Automatic reconciliation sends only account, currency and date, with isauto set to 1.
 * Both go through Service.doCheckRelevance, whose callback treats -1 as failure and refreshes both
 * grids either way. Cancelling opens a date filter and then a cancellation page for the chosen
 * account.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using CarpaServer.Teller.Proxy;
using CarpaClient.Plug;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows;
using CarpaClient.Common;
using CarpaClient.Vch;

namespace CarpaClient.Teller
{
    public class TeBankStatementCheckRelevanceAction : PageAction<TeBankStatementCheckRelevanceForm, TeBankStatementCheckRelevanceServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            // The date defaults to today, so both reconciliation paths pass their date check
            // unless the user clears it.
            Form.RelevanceDate.Value = DateTime.Today;
            // 日记账和银行对账单分别都有导出 打印的权限
            Form.gridjournal.AllowExport = Limit.LIMIT_TELLER_BANKDEPOSITRECONCILIATION_EXPORT;
            Form.gridstatement.AllowExport = Limit.LIMIT_TELLER_BANKDEPOSITRECONCILIATION_EXPORT;
            Form.acReport.AllowExport = Limit.LIMIT_TELLER_BANKDEPOSITRECONCILIATION_EXPORT;
            Form.acReport.AllowPrint = Limit.LIMIT_TELLER_BANKDEPOSITRECONCILIATION_PRINT;
            // Manual and automatic reconciliation share the TICK permission; export and print use
            // their own rights.
            Form.CheckRelevance.IsEnabled = Limit.LIMIT_TELLER_BANKDEPOSITRECONCILIATION_TICK;
            Form.AutoCheckRelevance.IsEnabled = Limit.LIMIT_TELLER_BANKDEPOSITRECONCILIATION_TICK;
        }

        #region 事件处理

        #region doBankAccountSelected(object sender, SelectorSelectedEventArgs e) 选择账户 选择币别 对账日期
        internal void doBankAccountSelected(object sender, SelectorSelectedEventArgs e)
        {
            // The displayed account name is the selector's "atypename", or empty if it is absent.
            TEBankAccountSelectorAction sender1 = e.Form.Action as TEBankAccountSelectorAction;
            Form.BankAtypeFullname.Text = sender1.ReturnValue.GetValue<String>("atypename", "");
            // The currency list is rebuilt in the callback from the account now held in
            // TeBankAccount.
            Service.GetAccountCurrencyByBankAccount(Form.TeBankAccount.Value.ToString(), delegate(IHashObject result)
            {
                // The list is cleared and the index reset first, so no currency of the previous
                // account stays selected.
                Form.AccountCurrency.Items.Clear();
                Form.AccountCurrency.SelectedIndex = -1;
                // The result is either a wrapper holding an "allcid" list of currency records or a
                // single currency record. Both paths label an item "fullname(usercode)" with cid
                // as its value; for example, fullname "US Dollar" and usercode "USD" give "US
                // Dollar(USD)".
                if (result.ContainsKey("allcid"))
                {
                    IList curList = (IList)result["allcid"];
                    foreach (IHashObject current in curList)
                    {
                        Form.AccountCurrency.Items.Add(new ListItem
                        {
                            Text = current.GetValue<String>("fullname") + "(" + current.GetValue<String>("usercode") + ")",
                            Value = current.GetValue<Int32>("cid")
                        });
                    }
                }
                else
                {
                    Form.AccountCurrency.Items.Add(new ListItem
                    {
                        Text = result.GetValue<String>("fullname") + "(" + result.GetValue<String>("usercode") + ")",
                        Value = result.GetValue<Int32>("cid")
                    });
                }
                // The first currency is selected by default, so later queries carry a cid without
                // further user input.
                Form.AccountCurrency.SelectedIndex = 0;
            });
        }
        #endregion

        #region void doQuery(object sender, EventArgs e) 查询
        /// <summary>
        /// 查询
        /// </summary>
        internal void doQuery(object sender, EventArgs e)
        {
            // The account must have text and a non-null, non-empty value. Otherwise a message is
            // shown and focus moves to the account field.
            if (Form.TeBankAccount.Text == "" || Form.TeBankAccount.Value == null || Form.TeBankAccount.Value.ToString() == "")
            {
                MessageBox.Show("请选择银行账户！");
                CursorControl.CheckControl(Form.TeBankAccount);
                return;
            }
            // One query object feeds both pagers, so the journal and statement grids are filtered
            // by the same account, currency and include flag.
            IHashObject pagerQuery = new HashObject();
            pagerQuery["accountid"] = Form.TeBankAccount.Value;
            pagerQuery["cid"] = Form.AccountCurrency.Value;
            pagerQuery["iscontain"] = Form.IsContain.Value;
            Form.gridjournal.Pager.Refresh(pagerQuery);
            Form.gridstatement.Pager.Refresh(pagerQuery);
        }
        #endregion

        #region doCheckRelevance(object sender,EventArgs e) 手动对账
        internal void doCheckRelevance(object sender, EventArgs e)
        {

            if (Form.RelevanceDate.Text == "" || Form.RelevanceDate.Value == null || Form.RelevanceDate.Value.ToString() == "")
            {
                MessageBox.Show("对账日期不能为空！");
                CursorControl.CheckControl(Form.RelevanceDate);
                return;
            }

            // The ?? fallback turns a missing selection into an empty list, so the count checks
            // below show a message instead of failing.
            IList grdTelltimpdeposit = Form.gridjournal.SelectedItems ?? new HashObjectList();
            IList grdTelltimpdepositlist = Form.gridstatement.SelectedItems ?? new HashObjectList();
            if (grdTelltimpdeposit.Count == 0)
            {
                MessageBox.Show("请选择日记账！");
                return;
            }

            if (grdTelltimpdepositlist.Count == 0)
            {
                MessageBox.Show("请选择银行对账单");
                return;
            }

            string journalids = string.Empty;
            string statementids = string.Empty;
            string accountintransitjournalids = string.Empty;
            string accountintransitstatementids = string.Empty;

            // Rows of type 1 go into the plain id lists, and any other type goes into the
            // account-in-transit lists. For example, journal rows of type 1 with ids 5 and 7 and
            // one row of type 2 with id 9 build "5,7," and "9,".
            foreach (IHashObject item in grdTelltimpdeposit)
            {
                if (item.GetValue<Int32>("type", 0) == 1)
                    journalids += item.GetValue<String>("id", "0") + ",";
                else
                    accountintransitjournalids += item.GetValue<String>("id", "") + ",";
            }

            foreach (IHashObject item in grdTelltimpdepositlist)
            {
                if (item.GetValue<Int32>("type", 0) == 1)
                    statementids += item.GetValue<String>("id", "0") + ",";
                else
                    accountintransitstatementids += item.GetValue<String>("id", "0") + ",";
            }
            IHashObject hparams = new HashObject();
            // TrimEnd drops the trailing comma, turning "5,7," into "5,7". A group with no rows is
            // sent as an empty string.
            hparams["journalids"] = journalids.TrimEnd(',');
            hparams["statementids"] = statementids.TrimEnd(',');
            hparams["accountintransitjournalids"] = accountintransitjournalids.TrimEnd(',');
            hparams["accountintransitstatementids"] = accountintransitstatementids.TrimEnd(',');
            // isauto 0 marks a manual match. The server receives the four id lists together with
            // the date, account and currency.
            hparams["isauto"] = 0;
            hparams["relevancedate"] = Form.RelevanceDate.Value;
            hparams["bankaccountid"] = Form.TeBankAccount.Value;
            hparams["cid"] = Form.AccountCurrency.Value;
            Service.doCheckRelevance(hparams, delegate(int result)
            {
                // -1 is reported as failure and any other value as completion.
                if (result == -1)
                {
                    MessageBox.Show("操作失败！");
                }
                else
                {
                    MessageBox.Show("操作完成！");
                }
                // Both grids reload in either case. Refresh is called without new parameters.
                Form.gridjournal.Pager.Refresh();
                Form.gridstatement.Pager.Refresh();
            });
        }
        #endregion

        #region doAutoCheckRelevanceCondition(object sender,EventArgs e) 自动对账条件
        internal void doAutoCheckRelevanceCondition(object sender, EventArgs e)
        {

            IHashObject hparams = new HashObject();
            // The dialog's PageParams are replaced entirely with "notre" set to 1, and nothing is
            // read back from it here.
            hparams["notre"] = 1;
            var action = ObjectFactory.Create<PageAction>(typeof(TEAutoCheckRelevanceConditionAction));
            action.PageParams = hparams;
            action.ExecuteModal();

        }
        #endregion

        #region doAutoCheckRelevance(object sender,EventArgs e) 自动对账
        internal void doAutoCheckRelevance(object sender, EventArgs e)
        {
            if (Form.TeBankAccount.Text == "" || Form.TeBankAccount.Value == null || Form.TeBankAccount.Value.ToString() == "")
            {
                MessageBox.Show("请选择账户！");
                CursorControl.CheckControl(Form.TeBankAccount);
                return;
            }
            // Unlike the manual path, currency is required here, because account, currency and
            // date are the only inputs sent.
            if (Form.AccountCurrency.Text == "" || Form.AccountCurrency.Value == null || Form.AccountCurrency.Value.ToString() == "")
            {
                MessageBox.Show("请选择币种！");
                CursorControl.CheckControl(Form.AccountCurrency);
                return;
            }
            if (Form.RelevanceDate.Text == "" || Form.RelevanceDate.Value == null || Form.RelevanceDate.Value.ToString() == "")
            {
                MessageBox.Show("对账日期不能为空！");
                CursorControl.CheckControl(Form.RelevanceDate);
                return;
            }
            IHashObject hparams = new HashObject();
            hparams["relevancedate"] = Form.RelevanceDate.Value;
            // isauto 1 with no id lists leaves the choice of rows to match to the server.
            hparams["isauto"] = 1;
            hparams["bankaccountid"] = Form.TeBankAccount.Value;
            hparams["cid"] = Form.AccountCurrency.Value;
            Service.doCheckRelevance(hparams, delegate(int result)
            {
                if (result == -1)
                {
                    // On the automatic path, -1 is reported as partial failure.
                    MessageBox.Show("部分操作失败！");
                }
                else
                {
                    MessageBox.Show("操作完成！");
                }

                Form.gridjournal.Pager.Refresh();
                Form.gridstatement.Pager.Refresh();

            });
        }
        #endregion

        #region doCancelCheckRelevance(object sender,EventArgs e) 取消对账
        internal void doCancelCheckRelevance(object sender, EventArgs e)
        {
            IHashObject hparams = new HashObject();
            hparams["notre"] = 1;
            // A date-filter dialog opens first. On OK, its saved data plus the current bank
            // account becomes the params of the cancellation page, which opens in MDI.
            PageAction action = ObjectFactory.Create<PageAction>(typeof(DateTimeFilterAction));
            action.PageParams = hparams;
            action.ExecuteModal();
            action.Form.Ok += (sender1, e1) =>
            {
                IHashObject pagerQuery = action.Form.SaveData();
                pagerQuery["bankaccountid"] = Form.TeBankAccount.Value;

                PageAction uhow = ObjectFactory.Create<PageAction>(typeof(TECancelCheckRelevanceAction));
                uhow.PageParams = pagerQuery;
                uhow.ExecuteMDI();
            };

        }
        #endregion

        #endregion

        public TeBankStatementCheckRelevanceAction(TeBankStatementCheckRelevanceForm form)
            : base(form)
        {
        }

        public TeBankStatementCheckRelevanceAction()
        {
        }

        /// <summary>
        /// The layout is loaded from the reconciliation GAML file.
        /// </summary>
        protected override TeBankStatementCheckRelevanceForm CreateForm()
        {
            return GamlReader.LoadForm<TeBankStatementCheckRelevanceForm>("Teller/TeBankStatementCheckRelevance.gaml");
        }
    }
}
