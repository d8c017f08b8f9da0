/*
 * Validates the freight fee fields on the bill form as one step in the save chain. The checks run
 * in a fixed order, and the first failure reports its message, sometimes focusing the offending
 * control, then returns without calling e.Invoke. Only a bill that passes every check continues.
 */
#region

using CarpaClient;
using CarpaClient.Bill;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaServer.Common.Proxy;

#endregion

namespace CarpaClient.Bill
{
    /// <summary>
    /// 保存验证类
    /// </summary>
    public class FeeTotalValidation : GoodsValidation, IExecuteInvoker
    {
        /// <summary>
        /// 保存验证初始化
        /// </summary>
        /// <param name="bill"></param>
        public FeeTotalValidation(GoodsBill bill) : base(bill)
        {
        }

        #region IExecuteInvoker 成员

        public ExecuteInvoker BeginInvoke()
        {
            return new ExecuteInvoker(delegate(Executor e)
            {
                IBillClientModel countData = GoodsBill.BillModel;

                // Text that cannot be parsed counts as 0.00, which skips the required-field checks
                // below.
                var feeTotal = FormatData.StringToDecimal(Form.FeeTotal.Text, 0.00M);

                // The fee type index only matters for 销售单. Other types get -1, so the index-0
                // checks never match them.
                var feeType = countData.VchType == VchType.销售单 ? Form.FeeType.SelectedIndex : -1;

                // The account and partner are required only when a fee is entered. A negative fee
                // reaches these checks before the sign check.
                if (feeTotal != 0.00M)
                {
                    if (countData.VchType == VchType.销售单 && feeType == 0 &&
                        CustomString.Empty(FormatData.ObjToString(Form.FeeAtype.Value)))
                    {
                        Form.FeeAtype.Focus(true);
                        e.NetworkFaildInvoke("必须输入会计科目！");
                        return;
                    }

                    if (CustomString.Empty(FormatData.ObjToString(Form.FeeBtype.Value)))
                    {
                        Form.FeeBtype.Focus(true);
                        e.NetworkFaildInvoke("必须输入运费往来单位！");
                        return;
                    }
                }

                if (feeTotal < 0.00M)
                {
                    e.NetworkFaildInvoke("运费合计不允许为负数！");
                    return;
                }

                //如果是进货单,进行进货费用的验证
                if (countData.VchType == VchType.进货单 && feeTotal !=
                    FormatData.FormatTotal(Form.Grid.Columns["feetotal"].SummaryValue))
                {
                    // For 进货单, the fee must equal the rounded sum of the grid's feetotal column.
                    // For example, 100.00 against an allocated 99.99 fails.
                    e.NetworkFaildInvoke("运费合计没有分摊完成。");
                    return;
                }

                //运费付款金额
                var feePay = FormatData.StringToDecimal(Form.FeePayTotal.Text, 0.00M);

                if (feePay < 0.00M)
                {
                    e.NetworkFaildInvoke("运费付款金额不允许为负数！");
                    return;
                }

                // Payment may not exceed the fee. For example, feePay 60 against feeTotal 50
                // fails.
                if (feePay > feeTotal)
                {
                    e.NetworkFaildInvoke("运费付款金额大于运费合计。");
                    return;
                }

                // For 销售单 with fee type 0, a grid sum of zero is accepted. The fee is compared
                // only when some amount has been allocated.
                if (countData.VchType == VchType.销售单 && feeType == 0 &&
                    FormatData.FormatTotal(Form.Grid.Columns["feetotal"].SummaryValue) != 0.00M)
                {
                    if (feeTotal != FormatData.FormatTotal(Form.Grid.Columns["feetotal"].SummaryValue))
                    {
                        e.NetworkFaildInvoke("运费合计没有分摊完成。");
                        return;
                    }
                }

                e.Invoke();
            });
        }

        #endregion
    }
}
