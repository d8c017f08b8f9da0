/*
 * Edit dialog for a bank statement entry, used both to create and to modify one. Confirm validates
 * the form data field by field and sends it to the service. A -1 result is reported as a failure;
 * otherwise the dialog either closes or, when continuous entry is ticked, clears the fields for
 * the next entry. Choosing a bank account fills the currency from that account, and clearing it
 * empties the currency. The settlement number is editable only while a settlement type is chosen.
 * An ID of null or -1 marks a new entry, which decides the success message and whether the
 * load-time adjustments apply.
 */
namespace CarpaClient.Teller
{
    using CarpaClient.Common;
    using CarpaClient.Vch;
    using CarpaServer.Teller.Proxy;
    using Carpa.Collections;
    using Galbenia.Common;
    using Carpa.Net;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Common;
    using Galbenia.Windows.Gaml;
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Ink;
    using System.Windows.Media.Animation;

    public class TEBankStatementEditAction : PageAction<TEBankStatementEditForm, TEBankStatementEditServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();

            // The full-name field is shown only when the product name is "A8".
            Form.Sfullname.IsVisible = AppUtilsClient.produceName == "A8";
        }

        internal void doConfirm(object sender, EventArgs e)
        {
            IHashObject data = Form.SaveData(false, true);
            if (!CheckData(data))
                return;

            // The save outcome is handled in the callback; on -1 the dialog stays open with its
            // data intact so the user can retry.
            Service.doEdit(data, (result) =>
            {
                if (result == -1)
                {
                    Galbenia.Windows.Common.MessageBox.Show("操作失败，请重试！");
                    return;
                }

                // The ID is read before any field is cleared, so an edit reports a modification
                // and a new entry reports a creation.
                string message = (Form.ID.Value == null || (int)Form.ID.Value == -1) ? "新建银行对账单成功！" : "修改银行对账单成功！";
                Galbenia.Windows.Common.MessageBox.Show(message);
                if (Form.Continued.IsChecked == false)
                {
                    Form.DoOk();
                    return;
                }

                //连续录入的话，清空输入框数据
                Form.BusinessDate.Value = DateTime.Today;
                // Besides the emptied fields, the date resets to today and the settlement number
                // is disabled, because no settlement type remains selected.
                Form.cid.Value = null;
                Form.cid.Text = null;
                Form.FDebit.Value = null;
                Form.FCredit.Value = null;
                Form.Teller.Value = null;
                Form.BankAccount.Value = null;
                Form.FSettleid.Value = null;
                Form.FSettleno.Text = null;
                Form.Banktellername.Text = null;
                Form.BusinessId.Text = null;
                Form.Summary.Text = null;
                Form.FSettleno.IsEnabled = false;
            });
        }

        /// <summary>
        /// The checks run in a fixed order and stop at the first CheckAlert call that returns true.
        /// That check's control is passed to CursorControl and the method returns false; it returns
        /// true only when no check picked a control.
        /// </summary>
        private bool CheckData(IHashObject data)
        {
            Galbenia.Windows.Controls.Control control = null;
            if (UIUtils.CheckAlert(string.IsNullOrEmpty(data.GetValue<string>("businessdate", "")), "请填入业务日期！"))
            {
                control = Form.BusinessDate;
            }
            else if (UIUtils.CheckAlert(string.IsNullOrEmpty(data.GetValue<string>("bankaccountfullname", "")), "请选择银行账户！"))
            {
                control = Form.BankAccount;
            }
            else if (UIUtils.CheckAlert(string.IsNullOrEmpty(data.GetValue<string>("tellerid", "")), "请选择出纳人！"))
            {
                control = Form.Teller;
            }
            else if (UIUtils.CheckAlert(string.IsNullOrEmpty(data.GetValue<string>("fdebit", "") + data.GetValue<string>("fcredit", "")), "请填写借/贷方金额！"))
            {
                control = Form.FDebit;
            }
            else if (UIUtils.CheckAlert(!string.IsNullOrEmpty(data.GetValue<string>("fdebit", "")) &&
                !string.IsNullOrEmpty(data.GetValue<string>("fcredit", "")) && data.GetValue<string>("fdebit", "") != "0" && data.GetValue<string>("fcredit", "") != "0", "不能同时录入借方和贷方金额！"))
            {
                control = Form.FDebit;
            }
            else if (UIUtils.CheckAlert(string.IsNullOrEmpty(data.GetValue<string>("cid", "")), "请选择币种！"))
            {
                control = Form.cid;
            }

            if (control != null)
            {
                CursorControl.CheckControl(control);
                return false;
            }

            return true;
        }

        internal void doBankAccountSelected(object sender, SelectorSelectedEventArgs e)
        {
            TEBankAccountSelectorAction action = e.Form.Action as TEBankAccountSelectorAction;
            //自动填充币种
            Form.cid.Value = "";
            Form.cid.Text = "";
            if (action.ReturnValue.GetValue<int>("cid", 0) != 0)
            {
                // When the account has a currency, its id, name and rate are copied in and the
                // currency box is locked to match the account.
                Form.cid.Value = action.ReturnValue["cid"];
                Form.cid.Text = action.ReturnValue.GetValue<string>("cidfullname", "");
                Form.Rate.Text = action.ReturnValue.GetValue<string>("rate", "");
                Form.cid.IsEnabled = false;
            }
            else
            {
                Form.cid.IsEnabled = true;
            }
        }

        internal void doFormLoaded(object sender, EventArgs e)
        {
            // New entries keep their defaults; only an existing entry gets the adjustments below.
            if (Form.ID.Value == null || (int)Form.ID.Value == -1)
                return;

            if (Form.FSettleid.Value == null || Form.FSettleid.Value.ToString() == "")
                Form.FSettleno.IsEnabled = false;

            // Continuous entry is unticked and hidden when editing, so a successful confirm always
            // closes the dialog.
            Form.Continued.IsChecked = false;
            Form.Continued.IsVisible = false;
            // The currency is unlocked only when the loaded account's currency is 0.
            if (Form.AtypeCid.Value != null && (int)Form.AtypeCid.Value == 0)
                Form.cid.IsEnabled = true;
        }

        internal void doBankAccountChange(object sender, EventArgs e)
        {
            // Empty text, a null value or an empty value each count as no account selected.
            if (string.IsNullOrEmpty(Form.BankAccount.Text) || Form.BankAccount.Value == null || Form.BankAccount.Value.ToString() == "")
            {
                Form.cid.Text = null;
                Form.cid.Value = null;
                Form.cid.IsEnabled = false;
            }
        }

        internal void doFSettleidChange(object sender, EventArgs e)
        {
            // The number is enabled first, then cleared and disabled again when no settlement type
            // text remains.
            Form.FSettleno.IsEnabled = true;
            if (string.IsNullOrEmpty(Form.FSettleid.Text))
            {
                Form.FSettleno.Text = null;
                Form.FSettleno.IsEnabled = false;
            }
        }

        internal void doFSettleidBind(object sender, EventArgs e)
        {
            // This applies the same rule as doFSettleidChange when the settlement type is bound.
            Form.FSettleno.IsEnabled = true;
            if (string.IsNullOrEmpty(Form.FSettleid.Text))
            {
                Form.FSettleno.Text = null;
                Form.FSettleno.IsEnabled = false;
            }
        }

        public TEBankStatementEditAction(TEBankStatementEditForm form)
            : base(form)
        {
        }
        public TEBankStatementEditAction()
        {

        }

        protected override TEBankStatementEditForm CreateForm()
        {
            return GamlReader.LoadForm<TEBankStatementEditForm>("Teller/TEBankStatementEdit.gaml");
        }
    }
}
