/*
 * Runs the parameter form: it loads the form layout, guards some checkboxes and a drop-down
 * against settings the server data cannot support, and saves the form through the service proxy.
 * Each guard asks the service a question, and on a failed check or a declined prompt it puts the
 * control back to its earlier state.
 */
using System;
using CarpaClient.Controls;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Account;
using Carpa.Collections;
using Carpa.Net;
using CarpaServer.Account.Proxy;

namespace CarpaClient.Account
{
    public class AcParamsAction : PageAction<AcParamsForm, AcParamsServiceProxy>
    {

        #region Person constructors

        public AcParamsAction(AcParamsForm form)
            : base(form)
        {
        }
        #endregion

        #region constructors
        public AcParamsAction()
        {
        }
        #endregion

        protected override AcParamsForm CreateForm()
        {
            return GamlReader.LoadForm<AcParamsForm>("Account/AcParams.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
        }

        public void doConfirm(object sender, EventArgs e)
        {
            IHashObject data = this.Form.SaveData(false, true);
            SaveConfig(data);
        }

        private void SaveConfig(IHashObject data)
        {
            // The waiting indicator is shown before the save call. The success message is the
            // save's callback, and closing the form is the callback of that message, so the form
            // stays open until the message is dismissed.
            this.Service.ShowWaiting(this.Form, "正在保存");
            this.Service.Save(data, () => MessageBox.Show("恭喜您，系统配置保存成功！\n\n再次进入系统时方可生效！", () => this.Form.Close()));
        }

        /// <summary>
        /// Turning on voucher-to-journal needs the cashier system linked to the general ledger; if
        /// it is not linked and the user declines, the voucher-to-journal option is cleared.
        /// </summary>
        internal void OnClick(object sender, EventArgs e)
        {
            if (this.Form.tevouchertojournal.IsChecked == true)
            {
                if (!this.Service.IfConnectAc())
                {
                    MessageBox.Confirm("请确认出纳系统已经与总账系统完成联用\n 同时【总账系统中银行存款科目】建立明细会计科目并与银行账户做到一一对应的关系，否则将无法完成日记账的登入，请确认！", result =>
                    {
                        if (!result) this.Form.tevouchertojournal.IsChecked = false;
                    }
                        );
                }
            }
        }

        internal void ChangeTeJournal(object sender, EventArgs e)
        {
            // Only unchecking is checked. If the service reports existing teller data, the box is
            // set back to checked, so the option cannot be turned off while such data exists.
            if (this.Form.tejournal.IsChecked == false)
            {
                bool flag = this.Service.IfHasTellerData();
                if (flag)
                {
                    MessageBox.Show("已存在出纳相关数据，无法取消勾选！");
                    this.Form.tejournal.IsChecked = true;
                }
            }
        }

        internal void doFinanceIsRedChange(object sender, EventArgs e)
        {
            // The deficit check runs only when the save type value is "1" and FinanceIsRed is
            // checked. Both controls reach this handler, so changing either one triggers the same
            // test.
            if (this.Form.ddlFinanceIsRedSaveType.Value.ToString() == "1" && this.Form.FinanceIsRed.IsChecked == true)
            {
                Service.doCountFundAccountResult(delegate(object Result)
                {
                    if (Result.ToString() != "")
                    {
                        MessageBox.Show(string.Format("【{0}】科目余额已经出现赤字，无法启用此配置！", Result.ToString()), delegate()
                        {
                            // The sender decides what is reverted: a drop-down sender resets the
                            // save type to its first entry, and any other sender unchecks
                            // FinanceIsRed.
                            if (sender as DropDownEdit != null)
                            {
                                Form.ddlFinanceIsRedSaveType.SelectedIndex = 0;
                            }
                            else
                            {
                                Form.FinanceIsRed.IsChecked = false;
                            }
                        });
                    }
                });
            }
        }
    }
}
