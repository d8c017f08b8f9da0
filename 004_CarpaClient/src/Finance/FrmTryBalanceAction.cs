/*
 * Shows a trial-balance summary dialog from a hash object that the caller puts in ServerContext
 * under "CalBalance". InitForm reads two sets of class totals: the "Y" set feeds the *1 labels and
 * the plain set feeds the *2 labels. It appends each total to its label's existing text as a
 * debit/credit/even string. It then checks that both sets balance, and the dialog closes on the
 * confirm button or on Escape.
 */
using System;
using System.Windows;
using System.Windows.Input;
using Carpa;
using Carpa.Collections;
using Galbenia.Common;
using Galbenia.Windows;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Carpa.Net;
using CarpaServer.Finance.Proxy;

namespace CarpaClient.Finance
{
    public class FrmTryBalanceAction : PageAction<FrmTryBalanceForm, FrmTryBalanceServiceProxy>
    {
        /// <summary>
        /// Copy of the "CalBalance" context object that InitForm reads all its totals from; it
        /// stays unassigned when the context holds no such object.
        /// </summary>
        private IHashObject CalBalanceInfo;
        public override void Initialize()
        {
            base.Initialize();
            InitForm();
        }

        /// <summary>
        /// 根据传递过来的参数初始化 页面控件
        /// </summary>
        private void InitForm()
        {
            // Without a "CalBalance" hash object the labels keep only their template text and
            // lblResult is never set.
            if (!(ServerContext["CalBalance"] is IHashObject)) return;
            this.CalBalanceInfo = new HashObject();
            this.CalBalanceInfo = (ServerContext["CalBalance"] as IHashObject).Clone(true);
            decimal ZCYTotal = CalBalanceInfo.GetValue<decimal>("ZCYTotal");
            decimal ZCTotal = CalBalanceInfo.GetValue<decimal>("ZCTotal");

            decimal FZYTotal = CalBalanceInfo.GetValue<decimal>("FZYTotal");
            decimal FZTotal = CalBalanceInfo.GetValue<decimal>("FZTotal");

            decimal SYYTotal = CalBalanceInfo.GetValue<decimal>("SYYTotal");
            decimal SYTotal = CalBalanceInfo.GetValue<decimal>("SYTotal");

            decimal CostYTotal = CalBalanceInfo.GetValue<decimal>("CostYTotal");
            decimal CostTotal = CalBalanceInfo.GetValue<decimal>("CostTotal");

            decimal QYYTotal = CalBalanceInfo.GetValue<decimal>("QYYTotal");
            decimal QYTotal = CalBalanceInfo.GetValue<decimal>("QYTotal");

            decimal debit = CalBalanceInfo.GetValue<decimal>("Debit");
            decimal credit = CalBalanceInfo.GetValue<decimal>("Credit");

            // Values are appended with += so the label's existing caption from the gaml layout
            // stays in front of the amount.
            Form.Asset1.Text += TotalToText(ZCYTotal); //每一类金额取值
            Form.Debt1.Text += TotalToText(FZYTotal); //每一类金额取值
            Form.Equity1.Text += TotalToText(QYYTotal); //每一类金额取值
            Form.Cost1.Text += TotalToText(CostYTotal); //每一类金额取值
            Form.Loss1.Text += TotalToText(SYYTotal); //每一类金额取值

            // Zero is written as a literal "0.00" and is not passed to NumberUtils.Format; debit
            // and credit are shown as plain amounts without the 借/贷 prefix that TotalToText adds.
            string debitText = debit == 0 ? "0.00" : NumberUtils.Format(debit.ToString(),2,2,true,false);
            string creditText = credit == 0 ? "0.00" : NumberUtils.Format(credit.ToString(), 2, 2, true, false);

            Form.lbldebit.Text += debitText;
            Form.lblcredit.Text += creditText;

            Form.Asset2.Text += TotalToText(ZCTotal); //每一类金额取值
            Form.Debt2.Text += TotalToText(FZTotal); //每一类金额取值
            Form.Equity2.Text += TotalToText(QYTotal); //每一类金额取值
            Form.Cost2.Text += TotalToText(CostTotal); //每一类金额取值
            Form.Loss2.Text += TotalToText(SYTotal); //每一类金额取值

            // The debit-side footer sums assets and costs, while the credit-side footer sums
            // liabilities, equity and profit/loss; TotalToText then prefixes each footer by the
            // sign of its sum.
            Form.DFooter1.Text += TotalToText(ZCYTotal+CostYTotal);
            Form.CFooter1.Text += TotalToText(FZYTotal+QYYTotal+SYYTotal);


            Form.DFooter2.Text += TotalToText(ZCTotal + CostTotal);
            Form.CFooter2.Text += TotalToText(FZTotal + QYTotal + SYTotal);


            // A set balances when assets plus costs equal the negated sum of the other three
            // classes after FormatData.FormatTotal; e.g. ZCY 100, CostY 20, FZY -50, QYY -70, SYY
            // 0 gives 120 against -(-120) = 120, so it balances.
            bool isYbalance = CarpaClient.FormatData.FormatTotal(ZCYTotal + CostYTotal)
                == CarpaClient.FormatData.FormatTotal((FZYTotal + QYYTotal + SYYTotal)*-1);

            bool isBalance = CarpaClient.FormatData.FormatTotal(ZCTotal + CostTotal)
               == CarpaClient.FormatData.FormatTotal((FZTotal + QYTotal + SYTotal)*-1);

            // The green balanced message appears only when both the "Y" set and the plain set
            // balance; if either fails, the red unbalanced message appears.
            Form.lblResult.Text = isYbalance && isBalance != false ? "试算平衡！" : "试算不平衡!";
            Form.lblResult.TextColor = isYbalance && isBalance != false ? "Green" : "Red";
        }

        internal void DoConfirmClick(object sender, EventArgs e)
        {
            Form.Close();
        }

        /// <summary>
        /// Turns a signed total into a label string: the sign picks the 借 or 贷 prefix and the
        /// absolute value is formatted. For example, -250 gives "贷 " followed by 250 formatted like
        /// the debit and credit labels, and 0 gives "平 " with no amount.
        /// </summary>
        private string TotalToText(decimal Total)
        {
            string resultStr = string.Empty;
            if (Total > 0) // 如果当前值为正，表示借
            {
                resultStr = "借 " + NumberUtils.Format(System.Convert.ToDecimal(Math.Abs(Total)).ToString(), 2, 2, true, false);
            }
            else if (Total < 0)  // 否则表示贷
            {
                resultStr = "贷 " + NumberUtils.Format(System.Convert.ToDecimal(Math.Abs(Total)).ToString(), 2, 2, true, false);
            } 
            else if (Total == 0)  // 为零表示平
            {
                resultStr = "平 ";
            }
            return resultStr;
        }
        internal void DoLoading(object sender, EventArgs e)
        { }

        /// <summary>
        /// Lets Escape close the dialog in the same way as the confirm button.
        /// </summary>
        internal void OnCloseESC(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                Form.Close();
            }
        }
        #region 构造
        public FrmTryBalanceAction(FrmTryBalanceForm form)
            : base(form)
        { }
        public FrmTryBalanceAction()
        { }
        protected override FrmTryBalanceForm CreateForm()
        {
            // The layout and the named controls used above (Asset1, lblResult and the rest) come
            // from this gaml file.
            return GamlReader.LoadForm<FrmTryBalanceForm>("Finance/FrmTryBalance.gaml");
        }
        #endregion
    }
}
