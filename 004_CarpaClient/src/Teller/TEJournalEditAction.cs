/*
 * Drives the edit form for cashier journal entries. It loads the form layout, checks and submits
 * the entered values through the service proxy, and keeps related fields in step as the user picks
 * values: bank account, account number, account type, currency, voucher and settlement. Selector
 * handlers copy fields from the picked record, and change handlers clear dependent fields when a
 * text is emptied. A linked voucher (non-empty TeVoucher text) disables most entry fields. After a
 * successful save the form either closes or is reset for the next entry, depending on the
 * Continued checkbox.
 */
using System;

using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Common;
using CarpaClient.Teller;
using CarpaClient.Vch;
using CarpaServer.Teller.Proxy;

namespace CarpaClient.Teller
{
    /// <summary>
    /// Page action bound to TEJournalEditForm and its edit service proxy; the internal do* methods
    /// are event handlers for the form's controls.
    /// </summary>
    public class TEJournalEditAction : PageAction<TEJournalEditForm, TEJournalEditServiceProxy>
    {
        #region 构造函数

        public TEJournalEditAction(TEJournalEditForm form) : base(form) { }

        public TEJournalEditAction() { }

        protected override TEJournalEditForm CreateForm()
        {
            // Builds the form from the GAML layout resource at the given relative path.
            return GamlReader.LoadForm<TEJournalEditForm>("Teller/TEJournalEdit.gaml");
        }
        #endregion

        #region 「方法:initialize」

        public override void Initialize()
        {
            base.Initialize();

            // StypeName is shown only when AppUtilsClient.produceName is exactly "A8" and hidden
            // for every other value.
            Form.StypeName.IsVisible = AppUtilsClient.produceName == "A8";
        }

        #endregion

        #region 「方法:doConfirm」

        internal void doConfirm(object sender, EventArgs e)
        {
            // Account name and number are taken from the controls' visible text and written into
            // data, because CheckData reads them from data under these keys.
            IHashObject data = Form.SaveData(false, true);
            data["bankaccountfullname"] = Form.BankAccount.Text;
            data["bankaccountno"] = Form.BankAccountNo.Text;
            if (CheckData(data) == false)
            {
                return;
            }
            // A null IsCash counts as 0, which means a bank entry. For a cash entry the bank
            // account and settlement values are nulled, so none of them are submitted even if the
            // controls still hold them.
            if ((int)(Form.IsCash.Value ?? 0) == 1)
            {
                data["bankaccountid"] = null;
                data["fsettleid"] = null;
                data["fsettleno"] = null;
            }


            // The save runs with a callback. A result of -1 means failure and the user is asked to
            // retry; any other value counts as success.
            Service.doEdit(data, delegate(int result)
            {
                if (result != -1)
                {
                    // An ID that is null or -1 marks a new entry, so the message says "created";
                    // any other ID says "modified". doFormLoaded uses the same test.
                    string str = (Form.ID.Value == null || (int)Form.ID.Value == -1) ? "新建日记账成功！" : "修改日记账成功！";
                    MessageBox.Show(str);

                    // With Continued unchecked the form closes through DoOk. Otherwise the entry
                    // fields are re-enabled and cleared and the date is set to today. FSettleno
                    // stays disabled because no settlement type is selected after the reset.
                    if (Form.Continued.IsChecked == false)
                        Form.DoOk();
                    else
                    {
                        Form.BusinessDate.IsEnabled = true;
                        Form.TeAtype.IsEnabled = true;
                        Form.cid.IsEnabled = true;
                        Form.FDebit.IsEnabled = true;
                        Form.FCredit.IsEnabled = true;
                        Form.BankAccount.IsEnabled = true;
                        Form.BankAccountNo.IsEnabled = true;
                        Form.FSettleid.IsEnabled = true;
                        Form.FSettleno.IsEnabled = false;

                        Form.BusinessDate.Value = System.DateTime.Today;
                        Form.TeAtype.Value = null;
                        Form.cid.Value = null;
                        Form.FDebit.Value = null;
                        Form.FCredit.Value = null;
                        Form.TeVoucher.Value = null;
                        Form.Teller.Value = null;
                        Form.BankAccount.Value = null;
                        Form.BankAccountNo.Text = null;
                        Form.FSettleid.Value = null;
                        Form.FSettleno.Text = null;
                        Form.Summary.Text = null;
                    }
                }
                else
                    MessageBox.Show("操作失败，请重试！");
            });
        }

        #endregion

        #region 「私有方法: CheckData」
        /// <summary>
        /// Runs the checks in a fixed order through an else-if chain, so only the first check whose
        /// CheckAlert call returns true records a control. If a control was recorded, it goes to
        /// CursorControl.CheckControl and the method returns false.
        /// </summary>
        private bool CheckData(IHashObject data)
        {
            // True only when IsCash is 1. A cash entry needs a cash account type (batypeid), while
            // a bank entry needs both an account name and an account number.
            bool iscash = ((int)(Form.IsCash.Value ?? 0) == 1) ? true : false;
            Control errorControl = null;

            if (UIUtils.CheckAlert(string.IsNullOrEmpty(data.GetValue<string>("businessdate", "")), "请填入业务日期！"))
                errorControl = Form.BusinessDate;
            else if (UIUtils.CheckAlert(iscash && string.IsNullOrEmpty(data.GetValue<string>("batypeid", "")), "请选择现金科目！"))
                errorControl = Form.TeAtype;
            else if (UIUtils.CheckAlert(!iscash && string.IsNullOrEmpty(data.GetValue<string>("bankaccountfullname", "")), "请选择银行账户！"))
                errorControl = Form.BankAccount;
            else if (UIUtils.CheckAlert(!iscash && string.IsNullOrEmpty(data.GetValue<string>("bankaccountno", "")), "请选择银行账号！"))
                errorControl = Form.BankAccountNo;
            else if (UIUtils.CheckAlert(string.IsNullOrEmpty(data.GetValue<string>("cid", "")), "请选择币种！"))
                errorControl = Form.cid;
            else if (UIUtils.CheckAlert(string.IsNullOrEmpty(data.GetValue<string>("tellerid", "")), "请选择出纳人！"))
                errorControl = Form.Teller;
            else if (UIUtils.CheckAlert(string.IsNullOrEmpty(data.GetValue<string>("fdebit", "") + data.GetValue<string>("fcredit", "")), "请填写借/贷方金额！"))
                errorControl = Form.FDebit;
            else if (UIUtils.CheckAlert(!string.IsNullOrEmpty(data.GetValue<string>("fdebit", ""))
                && !string.IsNullOrEmpty(data.GetValue<string>("fcredit", ""))
                && data.GetValue<string>("fdebit", "") != "0"
                && data.GetValue<string>("fcredit", "") != "0", "不能同时录入借方和贷方金额！"))
                errorControl = Form.FDebit;

            if (errorControl != null)
            {
                CursorControl.CheckControl(errorControl);
                return false;
            }
            else
            {
                return true;
            }
        }
        #endregion

        #region 「方法:doBankAccountSelected」
        /// <summary>
        /// One handler serves two selectors, told apart by the edit's label. The account-name
        /// selector fills in the account number. The other selector fills in the account id and
        /// name, on the control and in the DataController fields. Both then set the account type
        /// and currency.
        /// </summary>
        internal void doBankAccountSelected(object sender, SelectorSelectedEventArgs e)
        {
            TEBankAccountSelectorAction action = e.Form.Action as TEBankAccountSelectorAction;

            if (e.Edit.Label == "银行账户：")
            {
                Form.BankAccountNo.Text = action.ReturnValue.GetValue<string>("accountnumber", "");
                Form.BankAccountNo.Hint = Form.BankAccountNo.Text;
            }
            else
            {
                Form.BankAccount.Value = action.ReturnValue["id"];
                Form.BankAccount.Text = action.ReturnValue.GetValue<string>("fullname", "");
                // Writing through DataController puts the values into the bound data fields as
                // well as onto the control.
                Form.DataController.SetValue(Form.BankAccount.DataField, action.ReturnValue["id"]);
                Form.DataController.SetValue(Form.BankAccount.DisplayField, action.ReturnValue.GetValue<string>("fullname", ""));
            }

            Form.TeAtype.Value = action.ReturnValue["atypeid"];
            // Currency is cleared first. If the picked record has a non-zero cid, that currency
            // and its rate are filled in and locked; a cid of 0 leaves currency empty and
            // editable.
            Form.cid.Value = "";
            Form.cid.Text = "";

            if (action.ReturnValue.GetValue<int>("cid", 0) != 0)
            {
                Form.cid.Value = action.ReturnValue["cid"];
                Form.cid.Text = action.ReturnValue.GetValue<string>("cidfullname", "");
                Form.Rate.Text = action.ReturnValue.GetValue<string>("rate", "");
                Form.cid.IsEnabled = false;
            }
            else
                Form.cid.IsEnabled = true;
        }
        #endregion

        #region 「方法:doBankAccountChange」
        internal void doBankAccountChange(object sender, EventArgs e)
        {
            // Clearing the sender's text also clears the account number, account and currency.
            // Currency is unlocked only when no voucher is linked as well.
            XWSelectorEdit control = (XWSelectorEdit)sender;
            if (string.IsNullOrEmpty(control.Text))
            {
                Form.BankAccountNo.Text = "";
                Form.BankAccountNo.Hint = "";

                Form.BankAccount.Text = "";
                Form.BankAccount.Value = null;
                Form.cid.Value = "";
                Form.cid.Text = "";
            }
            if (string.IsNullOrEmpty(Form.TeVoucher.Text) && string.IsNullOrEmpty(control.Text))
                Form.cid.IsEnabled = true;
        }
        #endregion

        #region 「方法:doVoucherSelected」
        internal void doVoucherSelected(object sender, SelectorSelectedEventArgs e)
        {
            // Copies the voucher's date, account type, currency, rate, amounts, teller, summary
            // and bank account into the form. Locking the fields is left to doVoucherChange.
            TEVoucherSelectorAction action = e.Form.Action as TEVoucherSelectorAction;
            Form.BusinessDate.Value = action.ReturnValue["billdate"];
            Form.TeAtype.Value = action.ReturnValue["atypeid"];
            Form.TeAtype.Text = action.ReturnValue.GetValue<string>("afullname", "");
            Form.cid.Value = action.ReturnValue["cid"];
            Form.cid.Text = action.ReturnValue.GetValue<string>("cidfullname", "");
            Form.Rate.Text = action.ReturnValue.GetValue<string>("rate", "");
            Form.FDebit.Value = action.ReturnValue["fdebittotalfor"];
            Form.FCredit.Value = action.ReturnValue["fcredittotalfor"];
            Form.Teller.Value = action.ReturnValue.GetValue<string>("tellerid");
            Form.Teller.Text = action.ReturnValue.GetValue<string>("tellername", "");
            Form.Summary.Text = action.ReturnValue.GetValue<string>("summary", "");
            Form.BankAccount.Value = action.ReturnValue.GetValue<string>("bankaccountid", "");
            Form.BankAccount.Text = action.ReturnValue.GetValue<string>("bankaccountfullname", "");
            Form.BankAccountNo.Text = action.ReturnValue.GetValue<string>("accountnumber", "");
        }
        #endregion

        #region 「方法:doVoucherChange」
        internal void doVoucherChange(object sender, EventArgs e)
        {
            // Empty voucher text enables the fields and any voucher text disables them, so values
            // copied from a voucher stay unchanged.
            bool IsEnabled = string.IsNullOrEmpty(Form.TeVoucher.Text);

            Form.BusinessDate.IsEnabled = IsEnabled;
            Form.TeAtype.IsEnabled = IsEnabled;
            Form.cid.IsEnabled = IsEnabled;
            Form.FDebit.IsEnabled = IsEnabled;
            Form.FCredit.IsEnabled = IsEnabled;
            Form.BankAccount.IsEnabled = IsEnabled;
            Form.BankAccountNo.IsEnabled = IsEnabled;
            Form.FSettleid.IsEnabled = IsEnabled;
            Form.FSettleno.IsEnabled = IsEnabled;
        }
        #endregion

        #region 「方法:doTeAtypeSelected」
        internal void doTeAtypeSelected(object sender, SelectorSelectedEventArgs e)
        {
            // Uses the same currency rule as the bank account selector: a non-zero cid on the
            // picked account type fills in and locks the currency, and otherwise clears and
            // unlocks it.
            Te_BankATypeSelectorAction action = e.Form.Action as Te_BankATypeSelectorAction;

            Form.cid.Value = "";
            Form.cid.Text = "";

            if (action.ReturnValue.GetValue<int>("cid", 0) != 0)
            {
                Form.cid.Value = action.ReturnValue["cid"];
                Form.cid.Text = action.ReturnValue.GetValue<string>("cidfullname", "");
                Form.Rate.Text = action.ReturnValue.GetValue<string>("rate", "");
                Form.cid.IsEnabled = false;
            }
            else
                Form.cid.IsEnabled = true;
        }
        #endregion

        #region 「方法:doTeAtypeChange」
        internal void doTeAtypeChange(object sender, EventArgs e)
        {
            // Emptying the account type drops any currency lock it imposed and clears the
            // currency.
            if (string.IsNullOrEmpty(Form.TeAtype.Text))
            {
                Form.cid.IsEnabled = true;
                Form.cid.Value = "";
                Form.cid.Text = "";
            }
        }
        #endregion

        #region 「方法:doFormLoaded」
        internal void doFormLoaded(object sender, EventArgs e)
        {
            // New entries keep the form's defaults. For an existing entry, Continued is unchecked
            // and hidden, so a save always closes the form through DoOk.
            if (Form.ID.Value == null || (int)Form.ID.Value == -1)
                return;

            Form.Continued.IsChecked = false;
            Form.Continued.IsVisible = false;

            bool IsEnabled = string.IsNullOrEmpty(Form.TeVoucher.Text);
            Form.BusinessDate.IsEnabled = IsEnabled;
            Form.TeAtype.IsEnabled = IsEnabled;
            Form.cid.IsEnabled = IsEnabled;
            Form.FDebit.IsEnabled = IsEnabled;
            Form.FCredit.IsEnabled = IsEnabled;
            Form.BankAccount.IsEnabled = IsEnabled;
            // The hint repeats the loaded account number, as the account selector does after a
            // pick.
            Form.BankAccountNo.Hint = Form.BankAccountNo.Text;
            Form.BankAccountNo.IsEnabled = IsEnabled;
            // The voucher field is disabled too when a voucher is linked, so an edited entry
            // cannot be unlinked from its voucher here.
            Form.TeVoucher.IsEnabled = IsEnabled;
            Form.FSettleid.IsEnabled = IsEnabled;
            // FSettleno is enabled here whether or not a voucher is linked, then disabled when no
            // settlement type is set (null or empty string).
            Form.FSettleno.IsEnabled = true;

            if (Form.FSettleid.Value == null || Form.FSettleid.Value.ToString() == "")
                Form.FSettleno.IsEnabled = false;

            // A non-zero AtypeCid locks the currency, as a currency-bound account type does in the
            // selector handlers.
            if (Form.AtypeCid.Value != null && (int)Form.AtypeCid.Value != 0)
                Form.cid.IsEnabled = false;
        }
        #endregion

        #region 「事件：FSettleid改变」
        internal void doFSettleidChange(object sender, EventArgs e)
        {
            // Settlement fields are editable only without a voucher. An empty settlement type also
            // clears the settlement number and keeps it disabled.
            bool IsEnabled = string.IsNullOrEmpty(Form.TeVoucher.Text);
            Form.FSettleid.IsEnabled = IsEnabled;
            Form.FSettleno.IsEnabled = IsEnabled;

            if (string.IsNullOrEmpty(Form.FSettleid.Text))
            {
                Form.FSettleno.Text = null;
                Form.FSettleno.IsEnabled = false;
            }
        }
        #endregion

        #region 「事件：FSettleid绑定后」
        internal void doFSettleidBind(object sender, EventArgs e)
        {
            // Same rule as doFSettleidChange, applied after the settlement field is bound so the
            // enabled state matches the loaded value.
            bool IsEnabled = string.IsNullOrEmpty(Form.TeVoucher.Text);
            Form.FSettleid.IsEnabled = IsEnabled;
            Form.FSettleno.IsEnabled = IsEnabled;

            if (string.IsNullOrEmpty(Form.FSettleid.Text))
            {
                Form.FSettleno.Text = null;
                Form.FSettleno.IsEnabled = false;
            }
        }
        #endregion
    }
}
