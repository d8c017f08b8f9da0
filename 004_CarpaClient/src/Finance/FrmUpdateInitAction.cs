/*
 * Edits the opening figures of one account in a dialog. InitForm fills the fields from the page
 * parameters, and the lost-focus handlers keep opening balance, debit, credit and closing balance
 * in step through CalAccount. DoConfirmClick copies the edited values back into PageParams before
 * closing with OK. The "IsNotSY" parameter picks one of two behaviours: when it is "1", the two
 * balance fields are disabled and debit and credit mirror each other; otherwise CalAccount
 * recomputes one balance from the other.
 */
using System;
using System.Collections.Generic;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;
using Carpa.Collections;
using CarpaClient.Common;
using CarpaServer.Finance.Proxy;

namespace CarpaClient.Finance
{
    public class FrmUpdateInitAction : PageAction<FrmUpdateInitForm, FrmUpdateInitServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            InitForm();
        }

        private void InitForm()
        {
            this.Form.lblFtype.Text = this.PageParams.GetValue<string>("ffullname");
            string FDC = this.PageParams.GetValue<string>("FDC");
            // Only the exact string "1" shows the debit label; any other value, including a
            // missing one, shows credit.
            this.Form.lblFDC.Text = FDC == "1" ? "借" : "贷";
            this.Form.edtYTotal.Value = this.PageParams.GetValue<string>("YTotal");
            this.Form.edtDebit.Value = this.PageParams.GetValue<string>("Debit");
            this.Form.edtCredit.Value = this.PageParams.GetValue<string>("Credit");
            this.Form.edtYETotal.Value = this.PageParams.GetValue<string>("YETotal");
            //当科目没有余额时 Enabled值为False
            bool IsNotSY = this.PageParams.GetValue<string>("IsNotSY") == "1";
            // With no balance the balance fields are disabled, so focus starts on debit instead of
            // the opening balance.
            if (IsNotSY == true)
            {
                this.Form.edtDebit.Focus();
            }
            else
            {
                this.Form.edtYTotal.Focus();
            }
            this.Form.edtYTotal.IsEnabled = !IsNotSY;
            this.Form.edtYETotal.IsEnabled = !IsNotSY;
        }

        internal void DoConfirmClick(object sender, EventArgs e)
        {
            IHashObject data = this.Form.SaveData();
            // The limit is checked on the saved closing balance, read under the lower-case key
            // "edtyetotal". The test is strictly greater, so 1000000000 itself still passes.
            UIUtils.CheckError(data.GetValue<double>("edtyetotal") > 1000000000, "期初余额超大！");
            // Copying into PageParams is what hands the edited values back to the caller, so it
            // must happen before DoOk closes the form.
            data.CopyTo(this.PageParams);        //帮data数据传到本窗体档位对象中去
            this.Form.DoOk();

        }

        /// <summary>
        /// Here FDC is read as an integer and multiplies the movements, so its value sets their
        /// direction. With calMode true the closing balance is derived: FDC 1, YTotal 100, Debit 30
        /// and Credit 10 give YETotal 100 + 30 - 10 = 120. With calMode false the same relation is
        /// solved for the opening balance: YETotal 120 gives YTotal 120 + 10 - 30 = 100.
        /// </summary>
        private void CalAccount(bool calMode)
        {
            int FDC = this.PageParams.GetValue<int>("FDC");
            decimal Debit = Convert.ToDecimal(this.Form.edtDebit.Value);
            decimal Credit = Convert.ToDecimal(this.Form.edtCredit.Value);
            decimal resultValue;
            if (calMode)
            {
                decimal YTotal = Convert.ToDecimal(this.Form.edtYTotal.Value);
                resultValue = YTotal + FDC * Debit - FDC * Credit;
                this.Form.edtYETotal.Value = Convert.ToDecimal(resultValue);
            }
            else
            {
                decimal YETotal = Convert.ToDecimal(this.Form.edtYETotal.Value);
                resultValue = YETotal + FDC * Credit - FDC * Debit;
                this.Form.edtYTotal.Value = Convert.ToDecimal(resultValue);
            }
        }

        internal void DoDebitLostFocusd(object sender, EventArgs e)
        {
            // Only the exact string "0" recalculates; any other value copies the debit into credit
            // so both sides stay equal.
            if (this.PageParams.GetValue<string>("IsNotSY") == "0")
            {
                CalAccount(true);
            }
            else
            {
                this.Form.edtCredit.Text = this.Form.edtDebit.Text;
            }
        }
        /// <summary>
        /// 先判断是否有余额，若没有余额借方金额等于贷方输入金额，若有余额则计算余额
        /// </summary>
        internal void DoCreditLostFocusd(object sender, EventArgs e)
        {
            if (this.PageParams.GetValue<string>("IsNotSY") == "0")
            {
                // Credit changes, like debit changes, recompute the closing balance from the
                // opening one.
                CalAccount(true);
            }
            else
            {
                this.Form.edtDebit.Text = this.Form.edtCredit.Text;
            }
        }

        internal void DoYTotalLostFocusd(object sender, EventArgs e)
        {
            // Editing the opening balance recomputes the closing one.
            CalAccount(true);
        }

        internal void DoYETotalLostFocusd(object sender, EventArgs e)
        {
            // Editing the closing balance is the only path that recomputes the opening balance
            // instead.
            CalAccount(false);
        }

        #region 构造函数
        
        public FrmUpdateInitAction(FrmUpdateInitForm form)
            : base(form)
        {
        }

        public FrmUpdateInitAction()
            : base()
        {
        }
        
        #endregion

        #region 重写基类方法
        
        protected override FrmUpdateInitForm CreateForm()
        {
            // Builds the form from its GAML layout file.
            return GamlReader.LoadForm<FrmUpdateInitForm>("Finance/FrmUpdateInit.gaml");
        }
        #endregion
    }
}
