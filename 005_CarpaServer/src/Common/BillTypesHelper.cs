using System;

namespace CarpaServer.Common
{
    /// <summary>
    /// 单据类型分类（过账检查按单据类型分支）
    /// </summary>
    public static class BillTypesHelper
    {
        // 订单：members whose comments say 订单 (销售订单, 采购订单); their bills stand in OrderIndex
        private static readonly BillType[] OrderBills = { BillType.SALEORDER_VCHTYPE, BillType.BUYORDER_VCHTYPE };

        // 借进借出：the lend/borrow members (借出, 借入, their 归还) that PassVchLendBorrow posts into LendIndex
        private static readonly BillType[] LendBorrowBills = { BillType.BORROW_VCHTYPE, BillType.BORROWBACK_VCHTYPE, BillType.LEND_VCHTYPE, BillType.LENDBACK_VCHTYPE };

        // 发票：members whose comments and pages say 开票/发票 (销售发票, 采购发票, 维修销售发票); their bills stand in FaPiaoBillIndex
        private static readonly BillType[] InvoiceBills = { BillType.INVOICE_SALE_VCHTYPE, BillType.INVOICE_BUY_VCHTYPE, BillType.QP_INVOICE_SALE_VCHTYPE };

        // 工具：members whose comments and pages say 工具 (工具入库台账, 工具出库台账)
        private static readonly BillType[] ToolBills = { BillType.QP_REPAIRTOOLSIN_VCHTYPE, BillType.QP_REPAIRTOOLSOUT_VCHTYPE };

        // 委托/代销：the COMMISSION_* members (代销/代购 送货, 销售开单, 退货, 价格变更)
        private static readonly BillType[] CommissionBills = {
            BillType.COMMISSION_SALE_SEND_VCHTYPE, BillType.COMMISSION_SALE_GATHERING_VCHTYPE, BillType.COMMISSION_SALE_BACK_VCHTYPE, BillType.COMMISSION_SALE_CHANGE_PRICE_VCHTYPE,
            BillType.COMMISSION_BUY_SEND_VCHTYPE, BillType.COMMISSION_BUY_GATHERING_VCHTYPE, BillType.COMMISSION_BUY_BACK_VCHTYPE, BillType.COMMISSION_BUY_CHANGE_PRICE_VCHTYPE };

        // 调拨：members whose comments and pages say 调拨/调拔, 划拔/接收 (分支机构调拨), 转仓, 调入/调出, 移动位置
        private static readonly BillType[] MoveBills = {
            BillType.ALLOT_VCHTYPE, BillType.PRICE_ALLOT_VCHTYPE, BillType.GOOGSLOCAL_CHANGE_VCHTYPE, BillType.WX_IN_VCHTYPE,
            BillType.WX_OUT_VCHTYPE, BillType.WX_MOVE_VCHTYPE, BillType.STYPE_ALLOTOUT_VCHTYPE, BillType.STYPE_ALLOTIN_VCHTYPE };

        // 双表格（出库表格、入库表格）：the client's double-grid list (BillTypeExt.IsDoubleGrid: 销售换货, 采购换货, 生产拆装, 维修单, 上门维修单)
        private static readonly BillType[] DoubleGridBills = {
            BillType.SALEGOODS_EXCHANGE_VCHTYPE, BillType.BUYGOODS_EXCHANGE_VCHTYPE, BillType.PRODUCE_VCHTYPE, BillType.WX_SELF_VCHTYPE, BillType.WX_GOTO_VCHTYPE };

        // 单价、折后单价、含税单价：the bills whose posting saves all three prices of a row (PassVchSale/SaleBack, Buy/BuyBack, Retail, OrderBill, Commission, Sale/BuyGoodExchange, PriceResponseBill/AskPriceBill, BuyRequstBill)
        private static readonly BillType[] ThreeGridBills = {
            BillType.SALE_VCHTYPE, BillType.SALEBACK_VCHTYPE, BillType.BUY_VCHTYPE, BillType.BUYBACK_VCHTYPE, BillType.RETAILSALE_VCHTYPE,
            BillType.SALEORDER_VCHTYPE, BillType.BUYORDER_VCHTYPE, BillType.COMMISSION_SALE_SEND_VCHTYPE, BillType.COMMISSION_SALE_GATHERING_VCHTYPE,
            BillType.COMMISSION_SALE_BACK_VCHTYPE, BillType.COMMISSION_SALE_CHANGE_PRICE_VCHTYPE, BillType.COMMISSION_BUY_SEND_VCHTYPE,
            BillType.COMMISSION_BUY_GATHERING_VCHTYPE, BillType.COMMISSION_BUY_BACK_VCHTYPE, BillType.COMMISSION_BUY_CHANGE_PRICE_VCHTYPE,
            BillType.SALEGOODS_EXCHANGE_VCHTYPE, BillType.BUYGOODS_EXCHANGE_VCHTYPE, BillType.PRICERESPONSE_VCHTYPE, BillType.PRICEQUERY_VCHTYPE,
            BillType.BUYREQUESTBILL_VCHTYPE };

        // 采购：the members whose names say BUY (采购, 代购, 拆借采购, 采购发票, 代采购)
        private static readonly BillType[] BuyBills = {
            BillType.BUY_VCHTYPE, BillType.BUYBACK_VCHTYPE, BillType.BORROW_BUY_VCHTYPE, BillType.BUYORDER_VCHTYPE, BillType.BUYGOODS_EXCHANGE_VCHTYPE,
            BillType.COMMISSION_BUY_SEND_VCHTYPE, BillType.COMMISSION_BUY_GATHERING_VCHTYPE, BillType.COMMISSION_BUY_BACK_VCHTYPE,
            BillType.COMMISSION_BUY_CHANGE_PRICE_VCHTYPE, BillType.INVOICE_BUY_VCHTYPE, BillType.BUYREQUESTBILL_VCHTYPE, BillType.BUYSHAREFEEBILL_VCHTYPE };

        // 收款、付款：收款单 and 付款单, whose posting (PassAchGathering, PassAchPay) settles the bills' balances
        private static readonly BillType[] GatheringPayBills = { BillType.GATHERING_VCHTYPE, BillType.PAYMENT_VCHTYPE };

        // 检查效期：the five types that PassVchBatch_Helper.CheckInvalidGoodsNumber maps to a bill table
        private static readonly BillType[] CheckValidDateBills = {
            BillType.SALE_VCHTYPE, BillType.COMMISSION_SALE_SEND_VCHTYPE, BillType.GIVE_VCHTYPE, BillType.RETAILSALE_VCHTYPE, BillType.SALEGOODS_EXCHANGE_VCHTYPE };

        // 有仓库：the types whose feature code in the bill-type table (AppUtils.CheckBillInfo column 4) holds K
        private static readonly BillType[] StockBills = {
            BillType.BUYBACK_VCHTYPE, BillType.LOSE_VCHTYPE, BillType.SALE_VCHTYPE, BillType.GET_VCHTYPE, BillType.PRODUCE_VCHTYPE, BillType.ALLOT_VCHTYPE,
            BillType.PRICE_ALLOT_VCHTYPE, BillType.BUY_VCHTYPE, BillType.SALEBACK_VCHTYPE, BillType.CHANGE_PRICE_VCHTYPE, BillType.BORROW_VCHTYPE,
            BillType.BORROWBACK_VCHTYPE, BillType.LEND_VCHTYPE, BillType.LENDBACK_VCHTYPE, BillType.GIVEME_VCHTYPE, BillType.GIVE_VCHTYPE,
            BillType.COMMISSION_SALE_SEND_VCHTYPE, BillType.COMMISSION_SALE_BACK_VCHTYPE, BillType.COMMISSION_BUY_SEND_VCHTYPE, BillType.COMMISSION_BUY_BACK_VCHTYPE,
            BillType.GOOGSLOCAL_IN_VCHTYPE, BillType.GOOGSLOCAL_OUT_VCHTYPE, BillType.GOOGSLOCAL_CHANGE_VCHTYPE, BillType.GOOGS_EXCHANGE_VCHTYPE,
            BillType.GOODS_REPAIR_DEAL_VCHTYPE, BillType.SALEGOODS_EXCHANGE_VCHTYPE, BillType.BUYGOODS_EXCHANGE_VCHTYPE, BillType.WX_JIEJIAN_VCHTYPE,
            BillType.WX_SELF_VCHTYPE, BillType.WX_GETBACK_VCHTYPE, BillType.WX_REPLACE_VCHTYPE, BillType.WX_SEND_VCHTYPE, BillType.WX_SENDBACK_VCHTYPE,
            BillType.WX_GOTO_VCHTYPE, BillType.WX_IN_VCHTYPE, BillType.WX_OUT_VCHTYPE, BillType.WX_MOVE_VCHTYPE, BillType.QP_WX_EVALUATION_VCHTYPE,
            BillType.QP_WX_QUICKREPAIR_VCHTYPE, BillType.QP_CENTCHANGE_VCHTYPE, BillType.STYPE_ALLOTOUT_VCHTYPE, BillType.STYPE_ALLOTIN_VCHTYPE,
            BillType.QP_PICKING_VCHTYPE, BillType.QP_BACKINGOUT_VCHTYPE, BillType.QP_SUCCOR_VCHTYPE, BillType.QP_PICKINGBACK_VCHTYPE,
            BillType.OTHERINBILLL_VCHTYPE, BillType.OTHEROUTBILL_VCHTYPE, BillType.SALEORDER_VCHTYPE, BillType.BUYORDER_VCHTYPE,
            BillType.RETAILSALE_VCHTYPE, BillType.StockCheck_VCHTYPE };

        // 双仓库：the types whose feature code in the bill-type table holds KK
        private static readonly BillType[] DoubleStockBills = {
            BillType.PRODUCE_VCHTYPE, BillType.ALLOT_VCHTYPE, BillType.PRICE_ALLOT_VCHTYPE, BillType.GOOGS_EXCHANGE_VCHTYPE, BillType.GOODS_REPAIR_DEAL_VCHTYPE,
            BillType.SALEGOODS_EXCHANGE_VCHTYPE, BillType.BUYGOODS_EXCHANGE_VCHTYPE, BillType.WX_IN_VCHTYPE, BillType.WX_OUT_VCHTYPE,
            BillType.WX_MOVE_VCHTYPE, BillType.STYPE_ALLOTOUT_VCHTYPE, BillType.STYPE_ALLOTIN_VCHTYPE };

        // 往来单位：the types whose feature code in the bill-type table holds B (B1 客户, B2 供应商)
        private static readonly BillType[] BTypeBills = {
            BillType.GATHERING_VCHTYPE, BillType.BUYBACK_VCHTYPE, BillType.SALE_VCHTYPE, BillType.BUY_VCHTYPE, BillType.EXPENSE_VCHTYPE,
            BillType.SALEBACK_VCHTYPE, BillType.PAYMENT_VCHTYPE, BillType.BORROW_VCHTYPE, BillType.BORROWBACK_VCHTYPE, BillType.FIXED_BUY_VCHTYPE,
            BillType.FIXED_SALE_VCHTYPE, BillType.LEND_VCHTYPE, BillType.LENDBACK_VCHTYPE, BillType.OTHER_INCOME_VCHTYPE, BillType.GIVEME_VCHTYPE,
            BillType.GIVE_VCHTYPE, BillType.COMMISSION_SALE_SEND_VCHTYPE, BillType.COMMISSION_SALE_GATHERING_VCHTYPE, BillType.COMMISSION_SALE_BACK_VCHTYPE,
            BillType.COMMISSION_SALE_CHANGE_PRICE_VCHTYPE, BillType.COMMISSION_BUY_SEND_VCHTYPE, BillType.COMMISSION_BUY_GATHERING_VCHTYPE,
            BillType.COMMISSION_BUY_BACK_VCHTYPE, BillType.COMMISSION_BUY_CHANGE_PRICE_VCHTYPE, BillType.ADVANTAGE_VCHTYPE, BillType.PRICEPROTECT_VCHTYPE,
            BillType.ADVANTAGE_GET_VCHTYPE, BillType.PRICEPROTECT_GET_VCHTYPE, BillType.GOOGS_EXCHANGE_VCHTYPE, BillType.GOODS_REPAIR_DEAL_VCHTYPE,
            BillType.SALEGOODS_EXCHANGE_VCHTYPE, BillType.BUYGOODS_EXCHANGE_VCHTYPE, BillType.INVOICE_SALE_VCHTYPE, BillType.INVOICE_BUY_VCHTYPE,
            BillType.WX_JIEJIAN_VCHTYPE, BillType.WX_SELF_VCHTYPE, BillType.WX_GETBACK_VCHTYPE, BillType.WX_REPLACE_VCHTYPE, BillType.WX_SEND_VCHTYPE,
            BillType.WX_SENDBACK_VCHTYPE, BillType.WX_CALL_VCHTYPE, BillType.WX_GOTO_VCHTYPE, BillType.QP_WX_EVALUATION_VCHTYPE,
            BillType.QP_WX_QUICKREPAIR_VCHTYPE, BillType.QP_CENTCHANGE_VCHTYPE, BillType.PRICERESPONSE_VCHTYPE, BillType.PRICEQUERY_VCHTYPE,
            BillType.QP_INSURANCEBILL_VCHTYPE, BillType.PREGATHER_VCHTYPE, BillType.PREPAY_VCHTYPE, BillType.QP_PICKING_VCHTYPE,
            BillType.QP_RECEPTIONREG_VCHTYPE, BillType.QP_SUCCOR_VCHTYPE, BillType.QP_PICKINGBACK_VCHTYPE, BillType.QP_REPAIRTALKBACK_VCHTYPE,
            BillType.QP_ThreePacketsBill_VCHTYPE, BillType.QP_INVOICE_SALE_VCHTYPE, BillType.SALEORDER_VCHTYPE, BillType.BUYORDER_VCHTYPE,
            BillType.RETAILSALE_VCHTYPE };

        // 客户单据：the types whose feature code in the bill-type table holds B1 and not B2
        private static readonly BillType[] ClientBills = {
            BillType.SALE_VCHTYPE, BillType.SALEBACK_VCHTYPE, BillType.COMMISSION_SALE_SEND_VCHTYPE, BillType.COMMISSION_SALE_GATHERING_VCHTYPE,
            BillType.COMMISSION_SALE_BACK_VCHTYPE, BillType.COMMISSION_SALE_CHANGE_PRICE_VCHTYPE, BillType.ADVANTAGE_VCHTYPE, BillType.PRICEPROTECT_VCHTYPE,
            BillType.GOOGS_EXCHANGE_VCHTYPE, BillType.SALEGOODS_EXCHANGE_VCHTYPE, BillType.INVOICE_SALE_VCHTYPE, BillType.WX_JIEJIAN_VCHTYPE,
            BillType.WX_SELF_VCHTYPE, BillType.WX_GETBACK_VCHTYPE, BillType.WX_REPLACE_VCHTYPE, BillType.WX_CALL_VCHTYPE, BillType.WX_GOTO_VCHTYPE,
            BillType.QP_WX_EVALUATION_VCHTYPE, BillType.QP_WX_QUICKREPAIR_VCHTYPE, BillType.QP_CENTCHANGE_VCHTYPE, BillType.PRICERESPONSE_VCHTYPE,
            BillType.QP_INSURANCEBILL_VCHTYPE, BillType.PREGATHER_VCHTYPE, BillType.QP_SUCCOR_VCHTYPE, BillType.SALEORDER_VCHTYPE,
            BillType.RETAILSALE_VCHTYPE };

        // 供应商单据：the types whose feature code in the bill-type table holds B2 and not B1
        private static readonly BillType[] SupplierBills = {
            BillType.BUYBACK_VCHTYPE, BillType.BUY_VCHTYPE, BillType.COMMISSION_BUY_SEND_VCHTYPE, BillType.COMMISSION_BUY_GATHERING_VCHTYPE,
            BillType.COMMISSION_BUY_BACK_VCHTYPE, BillType.COMMISSION_BUY_CHANGE_PRICE_VCHTYPE, BillType.ADVANTAGE_GET_VCHTYPE,
            BillType.PRICEPROTECT_GET_VCHTYPE, BillType.BUYGOODS_EXCHANGE_VCHTYPE, BillType.INVOICE_BUY_VCHTYPE, BillType.WX_SEND_VCHTYPE,
            BillType.WX_SENDBACK_VCHTYPE, BillType.PRICEQUERY_VCHTYPE, BillType.PREPAY_VCHTYPE, BillType.QP_ThreePacketsBill_VCHTYPE,
            BillType.BUYORDER_VCHTYPE };

        // 无经手人：the types whose feature code in the bill-type table holds no E (生产模板, 业务员提成规则设置)
        private static readonly BillType[] NoETypeBills = { BillType.PRODUCE_MOUDLE_VCHTYPE, BillType.TC_RULE_VCHTYPE };

        private static bool In(BillType[] bills, BillType billType)
        {
            return Array.IndexOf(bills, billType) >= 0;
        }

        /// <summary>
        /// 单仓库单据（明细可按多仓库设置各选仓库）：有仓库而非双仓库的类型
        /// </summary>
        public static bool IfMultiKTypeOrder(BillType billType)
        {
            return In(StockBills, billType) && !In(DoubleStockBills, billType);
        }

        /// <summary>
        /// 客户与供应商只取其一的单据（B1、B2 两者皆有的单据放开全部往来）
        /// </summary>
        public static bool IfNotBTypeAllBill(BillType billType)
        {
            return In(ClientBills, billType) || In(SupplierBills, billType);
        }

        public static bool IfOrderBill(BillType billType) { return In(OrderBills, billType); }
        public static bool IfLendBorrow(BillType billType) { return In(LendBorrowBills, billType); }
        public static bool IfInvoiceBill(BillType billType) { return In(InvoiceBills, billType); }
        public static bool IfToolBill(BillType billType) { return In(ToolBills, billType); }
        public static bool IfCommission(BillType billType) { return In(CommissionBills, billType); }
        public static bool IfMoveBill(BillType billType) { return In(MoveBills, billType); }
        public static bool IfDoubleGrid(BillType billType) { return In(DoubleGridBills, billType); }
        public static bool If3GridBill(BillType billType) { return In(ThreeGridBills, billType); }
        public static bool IfBuyBill(BillType billType) { return In(BuyBills, billType); }
        public static bool IfGatheringPayBill(BillType billType) { return In(GatheringPayBills, billType); }
        public static bool IfCheckValidDate(BillType billType) { return In(CheckValidDateBills, billType); }
        public static bool IfHaveStock(BillType billType) { return In(StockBills, billType); }
        public static bool IfDoubleStockBill(BillType billType) { return In(DoubleStockBills, billType); }
        public static bool IfHaveBType(BillType billType) { return In(BTypeBills, billType); }
        public static bool IfClientBill(BillType billType) { return In(ClientBills, billType); }
        public static bool IfSupplierBill(BillType billType) { return In(SupplierBills, billType); }
        public static bool IfNOEtypeBill(BillType billType) { return In(NoETypeBills, billType); }
    }
}
