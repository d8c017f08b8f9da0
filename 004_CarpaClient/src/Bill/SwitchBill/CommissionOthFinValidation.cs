/*
 * Checks the processing-fee split on a switch bill before the bill goes on. The sums of the
 * "total" column in both grids must match. The processing-fee total must not be negative and must
 * equal the sum of Grid2's "feetotal" column. The fee payment must not be negative and must not
 * exceed the fee total. BeginInvoke only wraps these checks in an ExecuteInvoker, so they run when
 * the invoker runs. The first check that fails reports through NetworkFaildInvoke and stops.
 */
using System;
using Carpa.Collections;
using CarpaClient.Common;
using CarpaClient.Bill;
using Galbenia.Windows.Controls;
using CarpaClient;
using CarpaServer.Bill.Proxy;
using CarpaServer.Common.Proxy;

namespace CarpaClient.Bill.SwitchBill
{
    /// <summary>
    /// 加工费分摊验证
    /// </summary>
    public class CommissionOthFinValidation : GoodsValidation, IExecuteInvoker
    {
        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="bill">单据</param>
        public CommissionOthFinValidation(GoodsBill bill)
            : base(bill)
        { }

        /// <summary>
        /// 验证
        /// </summary>
        /// <returns>验证执行者</returns>
        public ExecuteInvoker BeginInvoke()
        {
            // An empty or non-numeric processing fee or payment box counts as zero.
            return new ExecuteInvoker(e =>
            {
                var model = this.GoodsBill.BillModel;
                var mineyTotal = FormatData.StringToDecimal(Form.ProcessingFeeTotal.Text);
                var gatherTotal = FormatData.StringToDecimal(Form.GatherTotal.Text);
                var totalGrid = Form.Grid.Columns["total"].SummaryValue;
                var totalGrid2 = Form.Grid2.Columns["total"].SummaryValue;
                // Compares the raw summary values of the two "total" columns, so any difference at
                // all between the two grids blocks the bill.
                if (totalGrid != totalGrid2)
                {
                    e.NetworkFaildInvoke("金额不等，请修改入库商品的金额。");
                    return;
                }
                if (mineyTotal < 0)
                {
                    Form.ProcessingFeeTotal.Focus();
                    e.NetworkFaildInvoke("加工费合计不允许为负数！");
                    return;
                }
                // The fee must be fully split onto Grid2 rows. For example, a fee total of 100
                // against a "feetotal" sum of 90 fails here.
                if (mineyTotal != Form.Grid2.Columns["feetotal"].SummaryValue)
                {
                    e.NetworkFaildInvoke("加工费合计没有分摊完成。");
                    return;
                }
                if (gatherTotal < 0)
                {
                    Form.GatherTotal.Focus();
                    e.NetworkFaildInvoke("加工费付款金额不允许为负数！");
                    return;
                }
                // A payment equal to the fee total passes. Only a larger one, such as 120 against
                // 100, is refused.
                if (gatherTotal > mineyTotal)
                {
                    Form.GatherTotal.Focus();
                    e.NetworkFaildInvoke("加工费付款金额大于加工费合计。");
                    return;
                }
                // Reached only when every check above passed, so the chain goes on.
                e.Invoke();



            }
             );


        }
    }
}
