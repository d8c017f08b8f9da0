using System;

namespace CarpaClient.Vch
{
    /// <summary>
    /// 单据已过账（被引用）的状态：各成员名即单据表头或明细上为1的标志字段名（小写后），
    /// 修改单据时按名取出后合并到 PostedBillState。
    /// </summary>
    [Flags]
    public enum EPublicBillState
    {
        None = 0,
        BalancedForBill = 1 << 0,
        BalancedForGoods = 1 << 1,
        CalledByAppraisalBackBill = 1 << 2,
        CalledByBuyBack = 1 << 3,
        CalledByBuyExchange = 1 << 4,
        CalledByBuyInvoice = 1 << 5,
        CalledByBuyReceipt = 1 << 6,
        CalledByPickBill = 1 << 7,
        CalledBySaleBack = 1 << 8,
        CalledBySaleExchange = 1 << 9,
        CalledBySaleInvoice = 1 << 10,
        CalledBySaleReceipt = 1 << 11,
        CalledBySendBackBill = 1 << 12,
        CalledByTransportBill = 1 << 13,
        CalledByUPShelvesBill = 1 << 14,
        IsVerification = 1 << 15,
        ReferenceBuyBill = 1 << 16,
        ReferenceOrder = 1 << 17,
    }
}
