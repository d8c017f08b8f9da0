/*
 * Stops the check chain when the form's counterparty (Btype) text is empty. BeginInvoke returns an
 * ExecuteInvoker whose callback either puts focus on Btype and reports the message through
 * NetworkFaildInvoke, or calls e.Invoke to let the chain go on.
 */
using CarpaClient;
using CarpaClient.Bill;
using CarpaClient.Bill.ExpenseBill;
using SelneFen;
using CarpaServer.Common;
using Galbenia.Windows;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using System.Windows;
using SelneFen.Report;

namespace CarpaClient.Bill.ExpenseBill
{
    /// <summary>
    /// 往来单位为空的验证
    /// </summary>
    public class ExpenseBillBtypeValidation : GoodsValidation, IExecuteInvoker
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="bill"></param>
        public ExpenseBillBtypeValidation(GoodsBill bill)
            : base(bill)
        {

        }

        public ExecuteInvoker BeginInvoke()
        {
            return new ExecuteInvoker((Executor e) =>
            {
                // The Text is passed through FormatData.ObjToString first, so a null value and an
                // empty string both fail here.
                if (string.IsNullOrEmpty(FormatData.ObjToString(Form.Btype.Text)))
                {
                    Form.Btype.Focus(true);
                    e.NetworkFaildInvoke("必须输入往来单位！");
                    return;
                }

                // e.Invoke is reached only when a counterparty has been entered.
                e.Invoke();
                return;
            });
        }
    }
    
}
