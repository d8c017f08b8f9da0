using CarpaServer.Common.Proxy;

namespace CarpaClient
{
    /// <summary>
    /// The kinds of consignment opening stock that the commission opening page (CommissionInitBase,
    /// PageParams "type") is opened for: the bill types that the server's commission-opening import
    /// takes as its type (ImportCommissionInit: 140 or 144).
    /// </summary>
    public enum SaleBusinessTypeEx
    {
        /// <summary>委托: goods sent out on consignment (代销发出单)</summary>
        WT_INITIAL = BillType.COMMISSION_SALE_SEND_VCHTYPE,
        /// <summary>受托: goods taken in on consignment (代购进货单)</summary>
        ST_INITIAL = BillType.COMMISSION_BUY_SEND_VCHTYPE,
    }
}
