/*
 * Lets a goods bill continue at once when it is retail; otherwise, if the operator fails limit
 * check 749 with execute and the counterparty check for this form and voucher type returns true,
 * it stops the bill with a failure message.
 */
using CarpaClient.Common;
using CarpaClient;
using CarpaClient.Bill;
using CarpaServer.Common.Proxy;
using CarpaServer.Bill.Proxy;

namespace CarpaClient.Bill
{
    /// <summary>
    /// 非零售单据超期应收款过账权限验证
    /// </summary>
    public class LimitCQARValidate : GoodsValidation, IExecuteInvoker
    {
        public LimitCQARValidate(GoodsBill bill) : base(bill) { }

        public ExecuteInvoker BeginInvoke()
        {
            return new ExecuteInvoker((e) =>
            {
                if (this.GoodsBill.BillModel.IsRetail)
                {
                    e.Invoke();
                    return;
                }
                // The counterparty query runs only when the limit check fails.
                if (!LimitUtils.Limit(749, OperatorLimit.执行))
                {
                    if (AuditHelper.CheckBtypeCQAR(this.Form, ((IBillModel)this.GoodsBill.BillModel).VchType))
                    {
                        e.NetworkFaildInvoke("该单位有超期应收款,但您没有【有超期应收款\n允许过账】的【执行】权限，不能过账！");
                        return;
                    }
                }
                e.Invoke();
            });
        }
    }
   
}
