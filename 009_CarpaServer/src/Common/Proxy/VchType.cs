namespace CarpaServer.Common.Proxy
{
    /// <summary>
    /// 单据类型（客户端单据页面所用的名称）.
    /// The client names about 1,260 members of this enum and no file gives their codes. Only the
    /// names that match a code which exists are here, each with that code: by member name or by the
    /// code's own comment in BillType (009, 005), or by member name in CarpaClient.vch.VchConfig.VchType.
    /// Names that match no code, or codes that disagree (采购订单, 销售订单, 盘点单, 付款单, 零售退货), are not written.
    /// </summary>
    public enum VchType : int
    {
        /// <summary>收款单 (BillType.GATHERING_VCHTYPE)</summary>
        收款单 = 4,
        /// <summary>采购退货单 (BillType.BUYBACK_VCHTYPE, VchConfig.VchType.采购退货单)</summary>
        采购退货单 = 6,
        /// <summary>报损单 (VchConfig.VchType.报损单)</summary>
        报损单 = 9,
        /// <summary>销售单 (BillType.SALE_VCHTYPE)</summary>
        SALE_VCHTYPE = 11,
        /// <summary>销售单 (BillType.SALE_VCHTYPE)</summary>
        销售单 = 11,
        /// <summary>销售开单 (005 BillType.SALE_VCHTYPE)</summary>
        销售开单 = 11,
        /// <summary>零售销售单 (VchConfig.VchType.零售销售单)</summary>
        零售销售单 = 12,
        /// <summary>报溢单 (VchConfig.VchType.报溢单)</summary>
        报溢单 = 14,
        /// <summary>调拨单 (BillType.ALLOT_VCHTYPE)</summary>
        ALLOT_VCHTYPE = 17,
        /// <summary>调拨单 (BillType.ALLOT_VCHTYPE)</summary>
        调拨单 = 17,
        /// <summary>同价调拨单 (VchConfig.VchType.同价调拨单)</summary>
        同价调拨单 = 17,
        /// <summary>调价单 (BillType.PRICE_ALLOT_VCHTYPE)</summary>
        调价单 = 21,
        /// <summary>变价调拨单 (VchConfig.VchType.变价调拨单)</summary>
        变价调拨单 = 21,
        /// <summary>采购单 (005 BillType.BUY_VCHTYPE)</summary>
        采购单 = 34,
        /// <summary>费用单 (BillType.EXPENSE_VCHTYPE)</summary>
        费用单 = 36,
        /// <summary>销售退货单 (BillType.SALEBACK_VCHTYPE)</summary>
        销售退货单 = 45,
        /// <summary>成本调整单 (VchConfig.VchType.成本调整单)</summary>
        成本调整单 = 57,
        /// <summary>付款单 (BillType.PAYMENT_VCHTYPE)</summary>
        PAYMENT_VCHTYPE = 66,
        /// <summary>其他收入单 (005 BillType.OTHER_INCOME_VCHTYPE)</summary>
        其他收入单 = 93,
        /// <summary>要货单 (005 BillType.GIVEME_VCHTYPE)</summary>
        要货单 = 126,
        /// <summary>采购换货单 (VchConfig.VchType.采购换货单)</summary>
        采购换货单 = 260,
        /// <summary>零售单 (BillType.RETAILSALE_VCHTYPE)</summary>
        零售单 = 305,
    }
}
