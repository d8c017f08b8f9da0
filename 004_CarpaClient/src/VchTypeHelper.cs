using CarpaServer.Common.Proxy;

namespace CarpaClient
{
    /// <summary>
    /// 单据类型判断: CheckExists and the sets of bill types the bill pages test.
    /// Each set holds the members of VchType that its name names, read through the members' comments and its callers;
    /// a name of VchType's own-code block is in a set only where its own spelling says so.
    /// </summary>
    public static class VchTypeHelper
    {
        private static readonly VchType[] orders =
        {
            VchType.销售订单, VchType.采购订单, VchType.AgentOrder, VchType.AssemblyOrder, VchType.CarpaLibraryInOrder,
            VchType.ChildOrderBill, VchType.ComboOrder, VchType.FRANCHISERORDER, VchType.FranchiserOrder, VchType.GoodsOrder,
            VchType.ItemSaleOrder, VchType.LimitOrder, VchType.LssjBackOrder, VchType.ORDERSALEVCH, VchType.ORDERSALEVCH2,
            VchType.Order, VchType.OrderBill, VchType.OrderPurchase, VchType.OrderSl, VchType.OrderVendor,
            VchType.PURCHASEORDERQCCHK_VCHTYPE, VchType.PURCHASEORDER_RETURN_VCHTYPE, VchType.PURCHASEORDER_VCHTYPE,
            VchType.PURORDER, VchType.PrepareOrder, VchType.PrimeOrder, VchType.ProductOrder, VchType.ProductionOrder,
            VchType.PurOrder, VchType.PurchaseOrder, VchType.RETAILORDER, VchType.RefOrder, VchType.RefSalesOrders,
            VchType.RetailSaleOrderBill, VchType.SALEORDERQCCHK_VCHTYPE, VchType.SALESORDER_RETURN_VCHTYPE, VchType.SalesOrders,
            VchType.SellOrder, VchType.ShopOrder, VchType.Sr_presaleorder, VchType.drawOrder, VchType.pruOrder,
            VchType.psdsOrder, VchType.vcSaleOrderLine, VchType.vcSaleOrderReturnLine, VchType.vcSalesOrderLine,
            VchType.vcSalesOrderReturnLine, VchType.VchXtf采购订货单, VchType.单位订货, VchType.批发订货单, VchType.整单工序委外订货单, VchType.生产订单,
            VchType.租赁订单, VchType.租赁预订单, VchType.采购订单汇总, VchType.采购订货单, VchType.销售订货单
        };

        private static readonly VchType[] goodsOrders =
        {
            VchType.销售订单, VchType.采购订单, VchType.GoodsOrder, VchType.VchXtf采购订货单, VchType.单位订货, VchType.批发订货单, VchType.整单工序委外订货单,
            VchType.采购订货单, VchType.销售订货单
        };

        private static readonly VchType[] saleDDOrders =
        {
            VchType.销售单, VchType.SaleDD
        };

        private static readonly VchType[] buyDDOrders =
        {
            VchType.采购单
        };

        private static readonly VchType[] askQuotes =
        {
            VchType.报价单, VchType.询价单, VchType.ASKQUOTEVCH, VchType.ASK_PRICE_VCHTYPE, VchType.AskQuoteBill,
            VchType.BIZINQUIRY_LOCAL, VchType.PtypeAskBill, VchType.PtypeQuoteBill, VchType.QUOTATION_VCHTYPE, VchType.Quotation,
            VchType.QuotationBill, VchType.QuotationChange, VchType.QuotationVoucher, VchType.SaleQuote, VchType.采购报价单,
            VchType.销售报价单
        };

        private static readonly VchType[] applys =
        {
            VchType.要货单, VchType.ApplyBuy, VchType.ApplyBuyRefund, VchType.ApplyReturn, VchType.ApplySale, VchType.GroupApply,
            VchType.PURCHASEAPPLY_VCHTYPE, VchType.ProductReceiveApplyFor, VchType.ReplishApply, VchType.VchApply,
            VchType.vcApplyBillLine, VchType.vcApplyBillReturnLine, VchType.VchXtf要货单, VchType.即时要货申请, VchType.批发要货申请,
            VchType.要货出库通知, VchType.要货批复, VchType.费用申请单, VchType.门店临时要货, VchType.门店要货单, VchType.门店要货申请
        };

        private static readonly VchType[] buys =
        {
            VchType.采购单, VchType.采购退货单, VchType.采购换货单, VchType.采购订单, VchType.AdviceBuy, VchType.ApplyBuy, VchType.ApplyBuyRefund,
            VchType.AssetPurchase, VchType.BUYDEVOLVE, VchType.BUYDEVOLVE_DIY, VchType.BackToPurchase,
            VchType.BuyAdjustmentVoucher, VchType.BuyBD, VchType.BuyClearChange, VchType.BuyClearRefund, VchType.BuyCtr,
            VchType.BuyIn, VchType.BuyLend, VchType.BuyLendBack, VchType.BuyPrgSdRat, VchType.BuyProRat, VchType.BuyReBill,
            VchType.BuyRefundVoucher, VchType.BuyReturn, VchType.BuySwitch, VchType.BuyTake, VchType.OrderPurchase,
            VchType.OtherBuyNotStock, VchType.OtherBuyReturnNotStock, VchType.POSPLSetPurhasIn, VchType.POSPurchaseIn,
            VchType.PURCHASEAPPLY_VCHTYPE, VchType.PURCHASEORDERQCCHK_VCHTYPE, VchType.PURCHASEORDER_RETURN_VCHTYPE,
            VchType.PURCHASEORDER_VCHTYPE, VchType.PURCHASEQCCHK_VCHTYPE, VchType.PURCHASEQC_RETURN_VCHTYPE,
            VchType.PURCHASERETURN_VCHTYPE, VchType.PURCHASETRAN, VchType.PURCHASE_FLOOR_VCHTYPE, VchType.PURCHASE_JF_VCHTYPE,
            VchType.PURCHASE_JUNIORCONSIGNMENT_RETURN_VCHTYPE, VchType.PURCHASE_JUNIORCONSIGNMENT_VCHTYPE,
            VchType.PURCHASE_PURCHASERETURN_VCHTYPE, VchType.PURCHASE_PURCHASE_VCHTYPE, VchType.PURCHASE_SALERETURN_VCHTYPE,
            VchType.PURCHASE_SALE_VCHTYPE, VchType.PURCHASE_SENIORCONSIGNMENT_RETURN_VCHTYPE,
            VchType.PURCHASE_SENIORCONSIGNMENT_VCHTYPE, VchType.PURCHASE_SUBSCRIBE_VCHTYPE, VchType.PopPurchase,
            VchType.PrchsAgw, VchType.PrchsAgwhBrokerage, VchType.PrchsAgwhDouble, VchType.PrchsRtnitemSp,
            VchType.PrchsRtnitemWH, VchType.Purchase, VchType.PurchaseBill, VchType.PurchaseBill_Type25, VchType.PurchaseMosaic,
            VchType.PurchaseOrder, VchType.PurchaseOut, VchType.PurchaseRefund, VchType.PurchaseRefundReceipt,
            VchType.PurchaseRequisition, VchType.PurchaseRetBill, VchType.PurchaseReturnBill_Type142, VchType.PurchaseVoucher,
            VchType.RtnPurchase, VchType.SaasPurchase, VchType.ScGoodsParts_PurchBackOut, VchType.ScGoodsParts_PurchIn,
            VchType.ScGoodsParts_PurchOut, VchType.StockDistPurchaseBill, VchType.VCH_BUYCHECK, VchType.VCH_BuyLC,
            VchType.vcPurchaseAdviceLine, VchType.vcPurchaseBillLine, VchType.vcPurchaseReturnBillLine, VchType.VchXtf采购订货单,
            VchType.分店采购单, VchType.批发单位补进货, VchType.特约代销进货单, VchType.购进, VchType.进货, VchType.进货单, VchType.进货换货单, VchType.进货退货单,
            VchType.采购, VchType.采购价格调整单, VchType.采购入库, VchType.采购到货, VchType.采购报价单, VchType.采购换货入库, VchType.采购换货出库,
            VchType.采购换货补差价单, VchType.采购收货, VchType.采购溢余入库, VchType.采购结算单, VchType.采购计划, VchType.采购订单汇总, VchType.采购订货单,
            VchType.采购请货, VchType.采购购进汇总单, VchType.采购运费, VchType.采购进价调整, VchType.采购进货单, VchType.采购进货大单, VchType.采购退仓,
            VchType.采购退货, VchType.采购退货入库单, VchType.采购退货通知单, VchType.采购送货, VchType.采购验货单
        };

        private static readonly VchType[] buyInStocks =
        {
            VchType.采购单, VchType.StockIn, VchType.BuyIn, VchType.POSPLSetPurhasIn, VchType.POSPurchaseIn,
            VchType.ProcurementStock, VchType.购进, VchType.进货, VchType.进货单, VchType.采购入库, VchType.采购购进汇总单, VchType.采购进货单,
            VchType.采购进货大单
        };

        private static readonly VchType[] sales =
        {
            VchType.销售单, VchType.销售退货单, VchType.零售销售单, VchType.零售单, VchType.零售退货单, VchType.销售换货单, VchType.销售订单,
            VchType.AJSaleReturn, VchType.AUTOSALECHACKR, VchType.AUTOSALECHACKT, VchType.AdviceSell, VchType.ApplySale,
            VchType.BackSale, VchType.BackToSale, VchType.BackToSaleQuote, VchType.CASHSALE, VchType.ComSaleReceipt,
            VchType.ComboSale, VchType.DisCountSales, VchType.DyncSale, VchType.EXSALEVCH, VchType.EXSALEVCH2,
            VchType.HAPPEN_SALE_BILL_AF, VchType.InternalSale, VchType.ItemSale, VchType.ItemSaleOrder, VchType.ItemSaleReturn,
            VchType.ORDERSALEVCH, VchType.ORDERSALEVCH2, VchType.OUTSALEVCH, VchType.OrderAfterSale, VchType.OtherSaleNotStock,
            VchType.OtherSaleReturnNotStock, VchType.POSPLSetSaleExOut, VchType.POSSale, VchType.POSSaleReceive,
            VchType.PURCHASE_SALERETURN_VCHTYPE, VchType.PURCHASE_SALE_VCHTYPE, VchType.PrintSale, VchType.RETAILORDER,
            VchType.RETAILOUTVCH, VchType.RETAILRETURN, VchType.RETAIL_RETURN_VCHTYPE, VchType.RefSalesOrders,
            VchType.RetailBackDtl, VchType.RetailBill_Type139, VchType.RetailBill_Type14, VchType.RetailReturn,
            VchType.RetailReturnBill, VchType.RetailSaleOrderBill, VchType.RtnSale, VchType.SALEDAILY, VchType.SALEDEVOLVE,
            VchType.SALEORDERQCCHK_VCHTYPE, VchType.SALEQCHK_VCHTYPE, VchType.SALERETURN_VCHTYPE,
            VchType.SALESORDER_RETURN_VCHTYPE, VchType.SALESQC_RETURN_VCHTYPE, VchType.SaasSale, VchType.SaleAdjustmentVoucher,
            VchType.SaleBak, VchType.SaleBalance, VchType.SaleBillLease, VchType.SaleClearChange, VchType.SaleClearRefund,
            VchType.SaleCtr, VchType.SaleCustomer, VchType.SaleDD, VchType.SaleDelivery, VchType.SaleGoods, VchType.SaleLend,
            VchType.SaleLendBack, VchType.SaleOut, VchType.SalePAddAtype, VchType.SalePAddMoney, VchType.SalePAddVip,
            VchType.SalePAddVip1, VchType.SalePrgRat, VchType.SalePricedGoods, VchType.SaleQuote, VchType.SaleRefund,
            VchType.SaleRefundVoucher, VchType.SaleReturn, VchType.SaleSNReturn, VchType.SaleVipAtype, VchType.Sales,
            VchType.SalesBack2, VchType.SalesOrders, VchType.ScCashIncomePayoutBill_RetailIncomeDecree,
            VchType.ScGoodsParts_SaleOut, VchType.ScGoods_SaleRecordReport, VchType.SellOrder, VchType.SellOut,
            VchType.SellVoucher, VchType.TheRetailBill, VchType.VCH_SaleLC, VchType.VCH_SaleOut, VchType.VCH_SaleRK,
            VchType.VchSell, VchType.VipRetail, VchType.WHSecondSale, VchType.ZERO_SALE, VchType.vcSaleBillLine,
            VchType.vcSaleOrderLine, VchType.vcSaleOrderReturnLine, VchType.vcSaleReturnBillLine, VchType.vcSalesOrderLine,
            VchType.vcSalesOrderReturnLine, VchType.会员促销销售单, VchType.借货销售单, VchType.分店销售单, VchType.同价销售单, VchType.大卖场零售单,
            VchType.大卖场零售退货单, VchType.无仓库零售发货单, VchType.特价销售单, VchType.生活馆零售单, VchType.组合套件销售单, VchType.组合套件销售退货单, VchType.销售,
            VchType.销售出货单, VchType.销售发货单, VchType.销售发货大单, VchType.销售合同单, VchType.销售报价单, VchType.销售拆卸单, VchType.销售换货入库,
            VchType.销售换货出库, VchType.销售改价, VchType.销售服务单, VchType.销售订货单, VchType.销售请货, VchType.销售调拨转出单, VchType.销售跟车款,
            VchType.销售退仓, VchType.销售退货, VchType.销售配货单, VchType.销货, VchType.零售, VchType.零售出库, VchType.零售发货单, VchType.零售异动退货单,
            VchType.零售换货单, VchType.零售残次, VchType.零售汇总调价单, VchType.零售调价单, VchType.零售赠送, VchType.零售销售大单
        };

        private static readonly VchType[] saleCostPrices =
        {
            VchType.销售单, VchType.调拨单, VchType.变价调拨单, VchType.StockOut, VchType.StockModi, VchType.ALLOTOUT, VchType.ALLOTOUTMIX,
            VchType.SaleOut, VchType.ScGoodsParts_SaleOut, VchType.SellOut, VchType.VCH_SaleOut, VchType.调拨出库单, VchType.调拨转出单,
            VchType.销售出货单, VchType.销售调拨转出单
        };

        private static readonly VchType[] retails =
        {
            VchType.零售单, VchType.零售销售单, VchType.零售退货单, VchType.RETAILORDER, VchType.RETAILOUTVCH, VchType.RETAILRETURN,
            VchType.RETAIL_RETURN_VCHTYPE, VchType.RetailBackDtl, VchType.RetailBill_Type139, VchType.RetailBill_Type14,
            VchType.RetailInvoice, VchType.RetailReturn, VchType.RetailReturnBill, VchType.RetailSaleOrderBill,
            VchType.ScCashIncomePayoutBill_RetailIncomeDecree, VchType.TheRetailBill, VchType.VipRetail, VchType.大卖场零售单,
            VchType.大卖场零售退货单, VchType.无仓库零售发货单, VchType.生活馆零售单, VchType.零售, VchType.零售出库, VchType.零售发货单, VchType.零售异动退货单,
            VchType.零售换货单, VchType.零售残次, VchType.零售汇总调价单, VchType.零售调价单, VchType.零售赠送, VchType.零售销售大单
        };

        private static readonly VchType[] vipMultPays =
        {
            VchType.销售单, VchType.销售退货单
        };

        private static readonly VchType[] changes =
        {
            VchType.调拨单, VchType.ChangeToGoods, VchType.BalanceToCost, VchType.销售换货单, VchType.采购换货单, VchType.BuyClearChange,
            VchType.CHGE_DRA, VchType.ChangesType, VchType.OutstockChange, VchType.SaleClearChange, VchType.TransformBill,
            VchType.VCH_ChangeOut, VchType.商品生产转换单, VchType.进货换货单, VchType.采购换货入库, VchType.采购换货出库, VchType.采购换货补差价单,
            VchType.销售换货入库, VchType.销售换货出库, VchType.零售换货单
        };

        private static readonly VchType[] switchs =
        {
            VchType.销售换货单, VchType.采购换货单, VchType.ADJSWITCH, VchType.BuySwitch, VchType.CarpaSwitchBill, VchType.EBillExchange,
            VchType.EG_EXCHANGE_ALLOT_ORDER, VchType.EG_EXCHANGE_ORDER, VchType.EXCHANGE, VchType.Exchange2Bill,
            VchType.ExchangeBill, VchType.ItemExchange, VchType.OutProSwitch, VchType.PRESWITCH, VchType.ProduceSwitch,
            VchType.SWITCH, VchType.SwitchBill, VchType.TransformBill, VchType.pruExchange, VchType.商品生产转换单, VchType.进货换货单,
            VchType.采购换货入库, VchType.采购换货出库, VchType.采购换货补差价单, VchType.销售换货入库, VchType.销售换货出库, VchType.零售换货单
        };

        private static readonly VchType[] comFins =
        {
            VchType.ASSEMBLE_VCHTYPE, VchType.Asemble, VchType.Assembly, VchType.AssemblyOrder, VchType.CombinationBill,
            VchType.PartAssemble, VchType.商品组装单, VchType.组合单据, VchType.组装单, VchType.组装合单
        };

        private static readonly VchType[] comOths =
        {
            VchType.OtherIn, VchType.OtherOut, VchType.其他收入单, VchType.BillOthBuiOut, VchType.CommissionOthIn,
            VchType.CommissionOthOut, VchType.CommissionOther, VchType.ConsignDlyOther, VchType.DeBom, VchType.DelegateDlyOther,
            VchType.DisAsemble, VchType.Disassembly, VchType.Dismantle, VchType.DismantleOdr, VchType.OtherBuyNotStock,
            VchType.OtherBuyReturnNotStock, VchType.OtherExpense, VchType.OtherInNotice, VchType.OtherLend,
            VchType.OtherSaleNotStock, VchType.OtherSaleReturnNotStock, VchType.OtherSl, VchType.OtherSl2, VchType.OtherSlBack,
            VchType.OtherStoreIn, VchType.OtherStoreOut, VchType.ProOtherIn, VchType.RationBorrowOther,
            VchType.ScCashIncomePayoutBill_OtherIn, VchType.VCH_OtherInErrQtyAdj, VchType.VCH_OtherInLaybyAdj, VchType.其他入库,
            VchType.其它往来单, VchType.商品拆分单, VchType.拆分单, VchType.拆卸单, VchType.拆装单, VchType.生产拆装, VchType.组装拆卸单, VchType.通用出库单,
            VchType.销售拆卸单
        };

        private static readonly VchType[] counts =
        {
            VchType.盘点单, VchType.PHYSTKCK, VchType.PHYSTKCK_DIY, VchType.商品盘点单
        };

        private static readonly VchType[] physicalStocks =
        {
            VchType.盘点单, VchType.PHYSTKCK, VchType.PHYSTKCK_DIY, VchType.VCH_PhysicalStocksPriceModify
        };

        private static readonly VchType[] noModis =
        {
            VchType.调拨单, VchType.盘点单, VchType.零售单, VchType.报损单, VchType.报溢单
        };

        private static readonly VchType[] expenses =
        {
            VchType.费用单, VchType.Cost, VchType.BillOutWorkFee, VchType.CarpaExpenseIn, VchType.CarpaExpenseOut,
            VchType.CarpaInformationFeeIn, VchType.CarpaInformationFeeOut, VchType.CostFee, VchType.DEPTFEECOLLECTION,
            VchType.DelegateNotFee, VchType.DelegateRetFee, VchType.Expenses, VchType.FeeBackCost, VchType.FeeBill,
            VchType.FeeComplaint, VchType.FeeMobilize, VchType.FeeOption, VchType.FeePaper, VchType.FeeShare, VchType.FeeSurvey,
            VchType.OtherExpense, VchType.费用入库单, VchType.费用报销单, VchType.费用申请单, VchType.费用调整单
        };

        private static readonly VchType[] costs =
        {
            VchType.成本调整单, VchType.BillProdCost, VchType.COSTADJ, VchType.COSTBILL, VchType.COSTMODI, VchType.COSTPRICE,
            VchType.CostAdjustBill, VchType.CostFee, VchType.DeferredCost, VchType.FeeBackCost, VchType.NormalCost,
            VchType.ProdCostDistribute
        };

        private static readonly VchType[] prices =
        {
            VchType.调价单, VchType.报价单, VchType.询价单, VchType.成本调整单, VchType.ASK_PRICE_VCHTYPE, VchType.AdjustBlocknoPrice,
            VchType.AdjustPrice, VchType.BranchPriceHandling, VchType.COSTPRICE, VchType.MarketPriceBill_Type11,
            VchType.PRICEADJUST, VchType.Price, VchType.PriceAdd, VchType.PriceAddBPay, VchType.PriceAdjust, VchType.PriceCheck,
            VchType.ReplyPrice, VchType.VCH_PhysicalStocksPriceModify, VchType.vcRefreshPriceBillLine, VchType.库存商品调价单,
            VchType.库存调价单, VchType.采购价格调整单, VchType.采购报价单, VchType.采购进价调整, VchType.销售报价单, VchType.销售改价, VchType.零售汇总调价单,
            VchType.零售调价单
        };

        private static readonly VchType[] lends =
        {
            VchType.BorrowBill, VchType.LendAccountIn, VchType.LendAccountOut, VchType.LendOut, VchType.BuyLend,
            VchType.BuyLendBack, VchType.LendIn, VchType.LendInBack, VchType.LendOutBack, VchType.LsLend, VchType.OtherLend,
            VchType.PTLend, VchType.RationBorrowOther, VchType.RationBorrowPrgRat, VchType.SaleLend, VchType.SaleLendBack,
            VchType.借出出单, VchType.借货销售单
        };

        private static readonly VchType[] mones =
        {
            VchType.收款单, VchType.付款单, VchType.预收款单, VchType.预付款单, VchType.BorrowBill, VchType.LendAccountIn,
            VchType.LendAccountOut, VchType.Cost, VchType.CASHALLOTBOX_VCHTYPE, VchType.CASHALLOTRAY_VCHTYPE, VchType.CASHSALE,
            VchType.CASH_ALLOTRETURN_VCHTYPE, VchType.CASH_ALLOT_VCHTYPE, VchType.CashTransfer, VchType.Cashhandover,
            VchType.SalePAddMoney, VchType.ScCashIncomePayoutBill_OtherIn, VchType.ScCashIncomePayoutBill_RetailIncomeDecree,
            VchType.付款即时收货, VchType.收款, VchType.收货即时付款, VchType.汇总收款单, VchType.账户退款, VchType.销售跟车款
        };

        private static readonly VchType[] gatherings =
        {
            VchType.收款单, VchType.预收款单, VchType.GatherAccount, VchType.GatherAccount2, VchType.GatherAccount3,
            VchType.POSGatheringRecModify, VchType.Vipgathering, VchType.pgather, VchType.收款, VchType.汇总收款单
        };

        private static readonly VchType[] invoices =
        {
            VchType.SALEINVOICE_VCHTYPE, VchType.BuyInvoice, VchType.BackSalInvoic, VchType.COLLECTIONFORINVOICE_VCHTYPE,
            VchType.IndSaleInvoiceOrder, VchType.Invoice, VchType.PAYMENTFORINVOICE_VCHTYPE,
            VchType.PURCHASEINVOICERETURN_VCHTYPE, VchType.PURCHASEINVOICE_RETURN_VCHTYPE, VchType.PURCHASEINVOICE_VCHTYPE,
            VchType.RetailInvoice, VchType.SALEINVOICERETURN_VCHTYPE, VchType.SALEINVOICE_RETURN_VCHTYPE, VchType.SalInvoice,
            VchType.库存销售发票, VchType.销售开票, VchType.销售开票单
        };

        private static readonly VchType[] produces =
        {
            VchType.PRODUCE, VchType.ExProcessin, VchType.ExProcessot, VchType.ImProcessin, VchType.ImProcessot,
            VchType.ItemStockProduce, VchType.PROCESSES_VCHTYPE, VchType.PRODUCELOADINGVCH, VchType.PRODUCEUNLOADINGVCH,
            VchType.PartReworkProcess, VchType.ProcessAssignCollection, VchType.ProcessInventoryIn, VchType.ProcessReturnOut,
            VchType.ProcessReturnStock, VchType.ProducePckBill_Type6, VchType.ProduceSwitch, VchType.ProductOrder,
            VchType.ProductReceiveApplyFor, VchType.ProductSchedule, VchType.ProductionOrder,
            VchType.ReleaseAssembledOrderOverallProduction, VchType.RequestProcess, VchType.RequestProductionIn,
            VchType.RequestReturnProcess, VchType.VCH_ProcessInBill, VchType.VCH_ProcessLtInBill, VchType.VCH_ProcessOut,
            VchType.VCH_ProcessOutBill, VchType.VCH_ProcessRtInBill, VchType.VCH_ProduceInBill, VchType.proFinProductCSl,
            VchType.VchXtf委托加工单, VchType.Vch匹染整生产入库单, VchType.Vch匹染整生产退货单, VchType.Vch圆织米坯生产入库单, VchType.Vch圆织米坯生产退货单,
            VchType.加工单, VchType.加工收回单, VchType.商品生产转换单, VchType.委托加工领料, VchType.物料加工单, VchType.生产拆装, VchType.生产补货单,
            VchType.生产订单, VchType.生产调整单, VchType.生产退料, VchType.生产退料单, VchType.生产领料, VchType.生产领料单, VchType.直接生产入库单
        };

        private static readonly VchType[] prodCosts =
        {
            VchType.BillProdCost, VchType.ProdCostDistribute
        };

        private static readonly VchType[] prodDraws =
        {
            VchType.BrandDrawBill_Type9, VchType.ProdDraw, VchType.ProdDrawBack, VchType.Vch小修领料单, VchType.Vch小修领料退货单,
            VchType.委托加工领料, VchType.生产退料, VchType.生产退料单, VchType.生产领料, VchType.生产领料单, VchType.领料单
        };

        private static readonly VchType[] prodFins =
        {
            VchType.BillProdFins, VchType.ProdFin, VchType.proFinProductCSl, VchType.Vch匹染整生产入库单, VchType.Vch圆织米坯生产入库单,
            VchType.完工入库单, VchType.直接生产入库单
        };

        private static readonly VchType[] rations =
        {
            VchType.vcDistributionLine, VchType.RATION_4, VchType.RationBorrowOther, VchType.RationBorrowPrgRat,
            VchType.RationRec, VchType.RationRef, VchType.RationRefuMergRec, VchType.VchXtf配送单, VchType.配货单, VchType.配货通知单,
            VchType.配送, VchType.配送退货, VchType.配送验收, VchType.销售配货单, VchType.门店配送单
        };

        private static readonly VchType[] franchisers =
        {
            VchType.FRANCHISERIN, VchType.FRANCHISERINACCETP, VchType.FRANCHISERINRETURN, VchType.FRANCHISERORDER,
            VchType.FRANCHISEROUT, VchType.FRANCHISERRETURN, VchType.FranchiserOrder, VchType.加盟店调拨
        };

        private static readonly VchType[] franchiserStocks =
        {
            VchType.FRANCHISERIN, VchType.FRANCHISERINACCETP, VchType.FRANCHISERINRETURN, VchType.FRANCHISEROUT,
            VchType.FRANCHISERRETURN
        };

        private static readonly VchType[] fullPromos =
        {
            VchType.ReturnProfitBill, VchType.会员促销销售单
        };

        private static readonly VchType[] largess =
        {
            VchType.Ptypegift, (VchType)BillType.GIVE_VCHTYPE, VchType.Pechargegiftout, VchType.VIP_GIFT_USE, VchType.零售赠送
        };

        private static readonly VchType[] goods =
        {
            VchType.GoodsMix, VchType.GoodsOnLineStore, VchType.GoodsOrder, VchType.GoodsReceived, VchType.LatentGoodsDosing,
            VchType.NotPickUpGoods, VchType.OrderByGoodsTraceNoSale, VchType.PlzRefuGoodsDistr, VchType.RetreatGoods,
            VchType.SaleGoods, VchType.SalePricedGoods, VchType.ScGoodsParts_GoodsOut, VchType.ScGoodsParts_PurchBackOut,
            VchType.ScGoodsParts_PurchIn, VchType.ScGoodsParts_PurchOut, VchType.ScGoodsParts_SaleOut,
            VchType.ScGoods_SaleRecordReport, VchType.ScGoods_Score, VchType.ScGoods_Upkeep, VchType.不限制商品可用比对,
            VchType.区间用户可用商品比对, VchType.商品产出单, VchType.商品入库单, VchType.商品出库单, VchType.商品拆分单, VchType.商品生产转换单, VchType.商品盘点单,
            VchType.商品组装单, VchType.商品调拨单, VchType.库存商品调价单
        };

        private static readonly VchType[] allGoods =
        {
            VchType.调拨单, VchType.要货单, (VchType)BillType.GIVE_VCHTYPE, VchType.报溢单, VchType.报损单,
            (VchType)BillType.GOOGSLOCAL_IN_VCHTYPE, (VchType)BillType.LEND_VCHTYPE, VchType.BorrowBill, VchType.LendAccountOut,
            VchType.LendAccountIn, VchType.PRODUCE
        };

        private static readonly VchType[] selectJobs =
        {
            VchType.仓库出库单, VchType.OtherOut, VchType.LendOut, VchType.ALLOTOUT, VchType.ALLOTOUTMIX, VchType.AgentStockout,
            VchType.BillOthBuiOut, VchType.DirectGoOut, VchType.InventoryOut, VchType.MOVEOUT, VchType.OUTPUT,
            VchType.OUTSALEVCH, VchType.OutWarehouse, VchType.PrimeOut, VchType.PshOutBill, VchType.PurchaseOut,
            VchType.RETAILOUTVCH, VchType.SaasStockOut, VchType.SaleOut, VchType.ScGoodsParts_SaleOut, VchType.SellOut,
            VchType.StockOutBill, VchType.SubOutWarehouse, VchType.VCH_ChangeOut, VchType.VCH_ProcessOutBill,
            VchType.VCH_SaleOut, VchType.VchOddOut, VchType.item_tranout, VchType.借出出单, VchType.出库单, VchType.出库通知单,
            VchType.原料出库单, VchType.商品出库单, VchType.直运出库通知单, VchType.要货出库通知, VchType.调拨出库单, VchType.调拨转出单, VchType.调整出库单,
            VchType.通用出库单, VchType.采购换货出库, VchType.销售换货出库, VchType.销售调拨转出单, VchType.零售出库
        };

        private static readonly VchType[] slOuts =
        {
            VchType.销售单, VchType.仓库出库单, VchType.OtherOut, VchType.ALLOTOUT, VchType.ALLOTOUTMIX, VchType.AgentStockout,
            VchType.BillOthBuiOut, VchType.DirectGoOut, VchType.InventoryOut, VchType.MOVEOUT, VchType.OUTPUT,
            VchType.OUTSALEVCH, VchType.OutWarehouse, VchType.PrimeOut, VchType.PshOutBill, VchType.PurchaseOut,
            VchType.RETAILOUTVCH, VchType.SaasStockOut, VchType.SaleOut, VchType.ScGoodsParts_SaleOut, VchType.SellOut,
            VchType.StockOutBill, VchType.SubOutWarehouse, VchType.VCH_ChangeOut, VchType.VCH_ProcessOutBill,
            VchType.VCH_SaleOut, VchType.VchOddOut, VchType.item_tranout, VchType.借出出单, VchType.出库单, VchType.出库通知单,
            VchType.原料出库单, VchType.商品出库单, VchType.直运出库通知单, VchType.要货出库通知, VchType.调拨出库单, VchType.调拨转出单, VchType.调整出库单,
            VchType.通用出库单, VchType.采购换货出库, VchType.销售换货出库, VchType.销售调拨转出单, VchType.零售出库
        };

        private static readonly VchType[] twoStocks =
        {
            VchType.调拨单, VchType.变价调拨单, VchType.StockModi, VchType.ALLOTDATA_VCHTYPE, VchType.ALLOTIN, VchType.ALLOTINMIX,
            VchType.ALLOTMIX, VchType.ALLOTOUT, VchType.ALLOTOUTMIX, VchType.ALLOTSENDBACK_VCHTYPE, VchType.DiaoBo,
            VchType.STKTRANSFER_ALLOT_VCHTYPE, VchType.STKTRANSFER_RETURN_VCHTYPE, VchType.STKTRANSFER_VCHTYPE,
            VchType.TransferBill, VchType.WareHouseMove, VchType.加盟店调拨, VchType.商品调拨单, VchType.直接转仓, VchType.移库通知单,
            VchType.调拨入库单, VchType.调拨出库单, VchType.调拨开单, VchType.调拨转出单, VchType.销售调拨转出单, VchType.门店调拨单
        };

        private static readonly VchType[] stockLocations =
        {
            VchType.StockTransfer, VchType.ChangeToGoods, VchType.StockCheck, VchType.StockIn, VchType.StockOut,
            VchType.StockModi, VchType.AgentStockin, VchType.AgentStockout, VchType.AssembStockBill,
            VchType.BrandReturnStockBill_Type31, VchType.DirectStocks, VchType.HistoryStock, VchType.INSTOCK,
            VchType.INSTOCK_UNUSUAL, VchType.InWarehouse, VchType.ItemStockProduce, VchType.OutWarehouse,
            VchType.PDMultiWarehouses, VchType.PostStockJHT, VchType.PostStockScPt, VchType.ProcessReturnStock,
            VchType.ProcurementStock, VchType.PtypeWarehouseDistr, VchType.RequestOutStock, VchType.RequestReturnStock,
            VchType.STOCKBAL, VchType.SToNStock, VchType.SaasStockIn, VchType.SaasStockOut, VchType.StockAdd, VchType.StockBill,
            VchType.StockDistPurchaseBill, VchType.StockInBill, VchType.StockLoss, VchType.StockOutBill, VchType.StockOverflow,
            VchType.SubInWarehouse, VchType.SubOutWarehouse, VchType.VCH_PhysicalStocksPriceModify, VchType.WareHouseMove,
            VchType.WarehouseIndistinct
        };

        private static readonly VchType[] multiStocks =
        {
            VchType.PDMultiWarehouses
        };

        private static readonly VchType[] items =
        {
            VchType.ItemExchange, VchType.ItemSale, VchType.ItemSaleOrder, VchType.ItemSaleReturn, VchType.ItemStockProduce,
            VchType.ItemTransferIn, VchType.item_tranin, VchType.item_tranout
        };

        private static readonly VchType[] vips =
        {
            VchType.SalePAddVip, VchType.SalePAddVip1, VchType.SaleVipAtype, VchType.VIPProjStore, VchType.VIPProjUse,
            VchType.VIP_GIFT_USE, VchType.VipAdjEntry, VchType.VipAdjustOrder, VchType.VipCardFailure, VchType.VipCardReplace,
            VchType.VipCardStock, VchType.VipCard_Recharge_Type71, VchType.VipEndInvalid, VchType.VipPointReset,
            VchType.VipRetail, VchType.VipStoreRed, VchType.VipTotal, VchType.Vipcard, VchType.Vipclose, VchType.Vipgathering,
            VchType.Vipinfo, VchType.Vip储值卡, VchType.会员促销销售单
        };

        private static readonly VchType[] preferentials =
        {
            VchType.Preference
        };

        private static readonly VchType[] discounts =
        {
            VchType.DisCountSales
        };

        // 分级审核: the bill types the audit pages list (AuditingBillReportAction, branches on)
        private static readonly int[] audits = { 8, 11, 24, 12, 45, 7, 34, 6, 17, 21, 9, 14, 57, 16, 211, 218, 212, 221, 222, 223, 224, 232, 234, 4, 66, 115, 116, 128, 129, 125, 35, 36, 93, 77, 126, 139, 150, 251, 252, 78, 84, 85, 100, 253 };

        /// <summary>
        /// Whether the bill's feature code in the bill-type table (BillTypeExt.GetBillTypes: K 库存, KK two warehouses, P 仓库单据, ...) holds code; a bill the table lacks has none.
        /// </summary>
        private static bool HasFeature(VchType vchtype, string code)
        {
            string features = ((BillType)(int)vchtype).CheckBillInfo(2, 4);
            return features != null && features.Contains(code);
        }

        /// <summary>
        /// 单据类型是否是所给类型之一
        /// </summary>
        public static bool CheckExists(this VchType vchtype, params VchType[] vchtypes)
        {
            if (vchtypes == null) return false;
            foreach (VchType item in vchtypes)
            {
                if (item == vchtype) return true;
            }
            return false;
        }

        // 分级审核 (BillModel.LayeredAudits): the bills the audit pages list (AuditingBillReportAction, AuditingBillCenterAction: vchtype in (...), branches on).
        public static bool AllAuditVchtypes(VchType vchtype)
        {
            return System.Array.IndexOf(audits, (int)vchtype) >= 0;
        }

        // 商品单据: the codes that MyAuditAction.GetDetailData costs inside this set's branch (17, 126, 139, 14, 9, 152, 87, 71, 88, 72, and 16), and GoodsVchtypes.
        public static bool AllGoodsVchtypes(VchType vchtype)
        {
            return CheckExists(vchtype, allGoods) || CheckExists(vchtype, goods);
        }

        // 询价/报价: 报价单, 询价单 (PRICERESPONSE/PRICEQUERY, AskQuoteBillPage titles) and own-block names that spell ask, quote or inquiry (GoodsPage.BatchAndPrice tests ASKQUOTEVCH inside it).
        public static bool AskQuoteVchtypes(VchType vchtype)
        {
            return CheckExists(vchtype, askQuotes);
        }

        // 申请/要货: 要货单 (005 GIVEME_VCHTYPE 要货单) and own-block names that spell apply, 申请 or 要货.
        public static bool BillApplys(VchType vchtype)
        {
            return CheckExists(vchtype, applys);
        }

        // 采购类 (BillPage.Events, GoodsPage.ColumnChange "采购单据"): 采购单, 采购退货单, 采购换货单, 采购订单 and own-block names that spell buy, purchase, 采购, 进货 or 购进; invoices are InvoiceBillVchtypes.
        public static bool BillBuys(VchType vchtype)
        {
            return CheckExists(vchtype, buys);
        }

        // 变价/调拨/换货 (GoodsPage.BarcodeAndMerge "仓储类调拨", "换货 change"): 调拨单, ChangeToGoods, BalanceToCost (BillType CHANGE_PRICE_VCHTYPE), 销售换货单, 采购换货单 and own-block names that spell change, transform, 转换 or 换货.
        public static bool BillChanges(VchType vchtype)
        {
            return CheckExists(vchtype, changes);
        }

        // 合成单 (GoodsPage.ColumnChange "合成单"): no stated member says assembly (组装/合成); own-block names that spell assemble, combination, 组装 or 合成.
        public static bool BillComFins(VchType vchtype)
        {
            return CheckExists(vchtype, comFins);
        }

        // 其他类/合成拆卸 (BasePages.Goods, GoodsPage.ColumnChange, GoodsPage.ImportAndAccounts "通用出库单"): 其它入库单, 其它出库单, 其他收入单 and own-block names that spell other, 其他/其它, 通用, 拆卸/拆分/拆装 or disassemble.
        public static bool BillComOths(VchType vchtype)
        {
            return CheckExists(vchtype, comOths);
        }

        // 盘点 (count): 盘点单 (StockCheck_VCHTYPE) and own-block names that spell 盘点 or PHYSTKCK.
        public static bool BillCounts(VchType vchtype)
        {
            return CheckExists(vchtype, counts);
        }

        // 双表格: BillTypeExt.IsDoubleGrid's bills (销售换货, 采购换货, 生产拆装, 维修单, 上门维修单), as the server's BillTypesHelper.DoubleGridBills.
        public static bool BillDoubleGrid(VchType vchtype)
        {
            return ((BillType)(int)vchtype).IsDoubleGrid();
        }

        // 费用类 (BillPage.Events, "费用 fee/expense"): 费用单, Cost (现金费用单) and own-block names that spell expense, fee or 费用.
        public static bool BillExpenses(VchType vchtype)
        {
            return CheckExists(vchtype, expenses);
        }

        // 订货单 (GoodsPage.FocusAndHotKeys "订货单可以录入批次"): 销售订单, 采购订单 and own-block names that spell GoodsOrder or 订货.
        public static bool BillGoodsOrder(VchType vchtype)
        {
            return CheckExists(vchtype, goodsOrders);
        }

        // 借贷类/借出类 (BillPage.Events, GoodsPage.BarcodeAndMerge): BorrowBill (借款单), LendAccountIn (借款归还单), LendAccountOut (出借款归还单), LendOut (借出单) and own-block names that spell lend, borrow, 借出, 借入 or 借货.
        public static bool BillLends(VchType vchtype)
        {
            return CheckExists(vchtype, lends);
        }

        // 款 (money): 收款单, 付款单, 预收款单, 预付款单, 借款单, 借款归还单, 出借款归还单, Cost (现金费用单) and own-block names that spell money, cash, 款 or 现金.
        public static bool BillMones(VchType vchtype)
        {
            return CheckExists(vchtype, mones);
        }

        // 订货类/订单 (GoodsPage.BarcodeAndMerge, GoodsPage.FocusAndHotKeys): the same members as OrderVchtypes.
        public static bool BillOrders(VchType vchtype)
        {
            return CheckExists(vchtype, orders);
        }

        // 加工费用 (BillPage.Events "加工杂费用"): no stated member says it; own-block names that spell ProdCost.
        public static bool BillProdCost(VchType vchtype)
        {
            return CheckExists(vchtype, prodCosts);
        }

        // 生产领料 (GoodsPage.ImportAndAccounts "生产领料单，生产领料单退货单"): no stated member says it; own-block names that spell ProdDraw, 领料 or 退料.
        public static bool BillProdDraws(VchType vchtype)
        {
            return CheckExists(vchtype, prodDraws);
        }

        // 生产完工 (GoodsPage.ColumnChange "finished-production"): no stated member says it; own-block names that spell ProdFin, 完工 or 生产入库.
        public static bool BillProdFins(VchType vchtype)
        {
            return CheckExists(vchtype, prodFins);
        }

        // 生产类/加工类 (BillPage.Events, GoodsPageBase "加工类单据"): PRODUCE (半成品生产单) and own-block names that spell produce, production, process, 生产 or 加工.
        public static bool BillProduces(VchType vchtype)
        {
            return CheckExists(vchtype, produces);
        }

        // 配送 (GoodsPage.SourceBills "选调配送"): vcDistributionLine (配送单) and own-block names that spell ration, 配送 or 配货.
        public static bool BillRations(VchType vchtype)
        {
            return CheckExists(vchtype, rations);
        }

        // 销售类 (BillPage.Events, which reads Retail inside it; GoodsPage.BatchAndPrice tests SALEVCH, RETAILVCH, ORDERSALEVCH inside it): 销售单, 销售退货单, 零售销售单, 零售单, 零售退货单, 销售换货单, 销售订单 and own-block names that spell sale, sell, retail, 销售, 销货 or 零售; invoices are InvoiceBillVchtypes.
        public static bool BillSales(VchType vchtype)
        {
            return CheckExists(vchtype, sales);
        }

        // 换货/转换单 (GoodsPage.FocusAndHotKeys "转换单", "换货 change/switch"): 销售换货单 (SALEGOODS_EXCHANGE 销售互转单), 采购换货单 and own-block names that spell switch, exchange, transform, 换货, 互转 or 转换.
        public static bool BillSwitchs(VchType vchtype)
        {
            return CheckExists(vchtype, switchs);
        }

        // 采购单据调取订单执行 (SysBuyDDOrder, "只能调订单执行"): 采购单, the buy bill that fetches buy orders; no own-block name says so.
        public static bool BuyDDOrderVchtypes(VchType vchtype)
        {
            return CheckExists(vchtype, buyDDOrders);
        }

        // 采购入库 (GoodsPage.ImportAndAccounts "buy-in-stock"): 采购单 (BUY_VCHTYPE 采购入库单), StockIn (购进入库限制单) and own-block names that spell buy-in, 采购入库, 购进, 进货 or procurement stock.
        public static bool BuyInStockVchtypes(VchType vchtype)
        {
            return CheckExists(vchtype, buyInStocks);
        }

        // "只有销售出库调拨出库有此选项" (AuditConditionAction): 销售单, 调拨单, 变价调拨单, StockOut (销售出库限制单), StockModi (调拨出入库限制单) and own-block names that spell sale-out or allot-out.
        public static bool CheckSalePLiCostPVchTypes(VchType vchtype)
        {
            return CheckExists(vchtype, saleCostPrices);
        }

        // 负库存检查 (the picks check the warehouse's stock of each goods): the bills whose feature code in the bill-type table holds K (库存).
        public static bool CheckStockNegtVchtypes(VchType vchtype, string gridName)
        {
            return HasFeature(vchtype, "K");
        }

        // 允许复制的单据 (BusinessDraftReport copies a goods draft, CopyBillAction's category "G"): the bills whose feature code holds P (仓库单据), and 组合单据 that the copy's own branch handles.
        public static bool CopyVchTypes(VchType vchtype)
        {
            return HasFeature(vchtype, "P") || vchtype == VchType.组合单据;
        }

        // 成本 (cost): 成本调整单 (成本调价单) and own-block names that spell cost or 成本.
        public static bool CostVchtypes(VchType vchtype)
        {
            return CheckExists(vchtype, costs);
        }

        // 默认仓库 (a bill with no warehouse chosen takes the default one): the bills whose feature code holds K (库存).
        public static bool DefKtypeVchtypes(VchType vchtype)
        {
            return HasFeature(vchtype, "K");
        }

        // 折扣 (discount): the same members as DisCountVchtypes.
        public static bool Discount_VchTypes(VchType vchtype)
        {
            return DisCountVchtypes(vchtype);
        }

        // 折扣 (discount): the bills of 税折 (BillTypeExt.IsTaxDiscountBill) and own-block DisCountSales.
        public static bool DisCountVchtypes(VchType vchtype)
        {
            return ((BillType)(int)vchtype).IsTaxDiscountBill() || CheckExists(vchtype, discounts);
        }

        // 费用 (fee): the same members as BillExpenses.
        public static bool FeeVchtypes(VchType vchtype)
        {
            return CheckExists(vchtype, expenses);
        }

        // 加盟商进销单 (GoodsPage.Columns): no stated member says franchiser; own-block FRANCHISER in/out/return names.
        public static bool FranchiserStockVchtypes(VchType vchtype)
        {
            return CheckExists(vchtype, franchiserStocks);
        }

        // 加盟商: no stated member says franchiser; own-block names that spell franchiser or 加盟.
        public static bool FranchiserVchtypes(VchType vchtype)
        {
            return CheckExists(vchtype, franchisers);
        }

        // 促销 (promotion): ReturnProfitBill (ADVANTAGE_VCHTYPE 广告促销单) and own-block names that spell 促销.
        public static bool FullPromoVchTypes(VchType vchtype)
        {
            return CheckExists(vchtype, fullPromos);
        }

        // 收款 (gathering): 收款单, 预收款单 and own-block names that spell gather or 收款.
        public static bool GatheringVchtypes(VchType vchtype)
        {
            return CheckExists(vchtype, gatherings);
        }

        // 商品 (goods): no stated member's name or comment says goods; own-block names that spell goods, 商品 or 货品.
        public static bool GoodsVchtypes(VchType vchtype)
        {
            return CheckExists(vchtype, goods);
        }

        // 发票类 (BasePages.Goods): SALEINVOICE_VCHTYPE (发票开具), BuyInvoice (发票验证) and own-block names that spell invoice, 发票 or 开票.
        public static bool InvoiceBillVchtypes(VchType vchtype)
        {
            return CheckExists(vchtype, invoices);
        }

        // 开票金额 (invoice total): the same members as InvoiceBillVchtypes.
        public static bool InvTotalVchtypes(VchType vchtype)
        {
            return CheckExists(vchtype, invoices);
        }

        // 单品/服务类单据 (GoodsPage.GridAndFormulas, NormalPage): no stated member says item; own-block names that begin with Item (GoodsPage.PageControls pairs ItemSale, ItemSaleOrder).
        public static bool IsItemBill(VchType vchtype)
        {
            return CheckExists(vchtype, items);
        }

        // 零售 (retail): the same members as RetailVchtypes.
        public static bool IsRetailVchtypes(VchType vchtype)
        {
            return CheckExists(vchtype, retails);
        }

        // 赠品 (largess): Ptypegift, GIVE_VCHTYPE 139 (赠送单, costed in MyAuditAction's branch of this set) and own-block names that spell gift or 赠.
        public static bool LargessVchtypes(VchType vchtype)
        {
            return CheckExists(vchtype, largess);
        }

        // 分仓 (BillModel.MutilStock, each line keeps a warehouse): the bills with one warehouse, K and not KK in the feature code, as the server's BillTypesHelper.IfMultiKTypeOrder; own-block PDMultiWarehouses.
        public static bool MutilStocksVchtypes(VchType vchtype)
        {
            return HasFeature(vchtype, "K") && !HasFeature(vchtype, "KK") || CheckExists(vchtype, multiStocks);
        }

        // 明码录入 (SaleBillPage's detail-code input columns; GoodsPage.CellsAndSetup lets a hand-kept code be typed only here and on OtherStoreIn): the bills that take goods in, as BuyInStockVchtypes.
        public static bool MxmInputVchtypes(VchType vchtype)
        {
            return BuyInStockVchtypes(vchtype);
        }

        // 明码管理 (SaleBillPage's detail-code columns of goods sold, TradeversionManager's S mode): the bills that give goods out, as SlOutVchTypes.
        public static bool MxmMangeVchtypes(VchType vchtype)
        {
            return SlOutVchTypes(vchtype);
        }

        // 单价金额不可改 (LendBillPage): the return bills of that page, 借进还出 and 借出还回, whose lines come from the lend bill they return (its SaleOrder button is shown for them alone).
        public static bool NoChangeVchtypes(VchType vchtype)
        {
            return CheckExists(vchtype, VchType.LendAccountIn, VchType.LendAccountOut);
        }

        // 无明细类型: TradeversionManager.PGShowMxmByBarCode calls these "双GRID类型的", so the same members as BillDoubleGrid.
        public static bool NoDetailVchtypes(VchType vchtype)
        {
            return BillDoubleGrid(vchtype);
        }

        // 不打折 (AppUtilsClient's default discount, GoodsPage.LineMerging): the bills outside 税折 (BillTypeExt.IsTaxDiscountBill).
        public static bool NoDiscountVchTypes(VchType vchtype)
        {
            return !DisCountVchtypes(vchtype);
        }

        // 无库位 (the bin checks and selectors): the bills whose feature code holds no K (库存): a bill without a warehouse has no bin.
        public static bool NoKwTypeVchtypes(VchType vchtype)
        {
            return !HasFeature(vchtype, "K");
        }

        // CourseManageReport "过账后不允许修改或删除的调拨单、盘点单、零售单、收银单、报损单、报溢单" (no member is named 收银单).
        public static bool NoModiVchtypes(VchType vchtype)
        {
            return CheckExists(vchtype, noModis);
        }

        // 无副单位数量: the bills whose feature code holds no P (仓库单据), which have no goods lines.
        public static bool NoSideQtyVchtypes(VchType vchtype)
        {
            return !HasFeature(vchtype, "P");
        }

        // 无序列号 (the serial-number columns and windows): the bills whose feature code holds no K (库存): a bill that moves no stock keeps no serial numbers.
        public static bool NoSNVchtypes(VchType vchtype)
        {
            return !HasFeature(vchtype, "K");
        }

        // 过账前可打印 (PrintRunner, "已配置单据过账之前不能打印"): the bills that BillTypeExt.IsPrintTipRequired keeps from the print of a save (orders, invoices, quotes, ...).
        public static bool NotBeforeSettlePrintVchtypes(VchType vchtype)
        {
            return !((BillType)(int)vchtype).IsPrintTipRequired();
        }

        // 不显示库位数量 (GoodsPage.SelectorFilters's bin selector): the same members as NoKwTypeVchtypes.
        public static bool NotDisKwQtyVchTypes(VchType vchtype)
        {
            return NoKwTypeVchtypes(vchtype);
        }

        // 订单: 销售订单, 采购订单 (SALEORDER/BUYORDER_VCHTYPE) and own-block names that spell order, 订单 or 订货 (PrintRunner "保存订单", GoodsPage.BillNavigation "采购订单"); OrderBy and the like say no bill.
        public static bool OrderVchtypes(VchType vchtype)
        {
            return CheckExists(vchtype, orders);
        }

        // 批次销售: PG names the goods kind, sale the bill; the same members as BillSales.
        public static bool PGSaleVchtypes(VchType vchtype)
        {
            return CheckExists(vchtype, sales);
        }

        // 实物盘点 (GoodsPage.SourceBills, BasePages.Goods "盘点单"): 盘点单 and own-block names that spell PHYSTKCK or PhysicalStocks; GoodsPage.HeaderAndPromotion tests 商品盘点单 apart from it.
        public static bool PhysicalStocksVchtypes(VchType vchtype)
        {
            return CheckExists(vchtype, physicalStocks);
        }

        // 优惠 (preferential): the buy and sale bills, whose preferential totals GoodsPage.SourceBills's CalcAfterPrefTotal works out, and own-block Preference.
        public static bool PreferentialVchTypes(VchType vchtype)
        {
            return BillBuys(vchtype) || BillSales(vchtype) || CheckExists(vchtype, preferentials);
        }

        // 价格 (price): 调价单, 报价单, 询价单, 成本调整单 (成本调价单) and own-block names that spell price, 调价, 改价, 报价, 询价, 价格 or 进价.
        public static bool PriceVchtypes(VchType vchtype)
        {
            return CheckExists(vchtype, prices);
        }

        // 生产类 (BasePages.Goods): the same members as BillProduces.
        public static bool ProduceVchtype(VchType vchtype)
        {
            return CheckExists(vchtype, produces);
        }

        // 区分商品类型 (自营/非自营: the others also pick service-store and non-own goods): the bills whose feature code holds K (库存).
        public static bool PtypeTypeVchtypes(VchType vchtype)
        {
            return HasFeature(vchtype, "K");
        }

        // 配送 (ration): the same members as BillRations.
        public static bool RationVchtype(VchType vchtype)
        {
            return CheckExists(vchtype, rations);
        }

        // 零售类单据 (BasePages.Goods): 零售单, 零售销售单, 零售退货单 and own-block names that spell retail or 零售.
        public static bool RetailVchtypes(VchType vchtype)
        {
            return CheckExists(vchtype, retails);
        }

        // 批发单据调取订单执行 (SysSaleDDOrder, GoodsPage.ImportAndAccounts): 销售单, the sale bill that fetches sale orders, and own-block SaleDD.
        public static bool SaleDDOrderVchtypes(VchType vchtype)
        {
            return CheckExists(vchtype, saleDDOrders);
        }

        // 销售价格/金额显示 (right 846, "单据隐藏销售价格权限"): the same members as BillSales.
        public static bool SaleTotalDisplayVchtypes(VchType vchtype)
        {
            return CheckExists(vchtype, sales);
        }

        // 出库单 (BillLoopRunner "出入库单", TradeversionManager "调出直接弹出SN码窗口", FranchiserBill "出口校验"): 仓库出库单, 其它出库单, 借出单 and own-block names that spell out-stock (出库, StockOut, SaleOut, ...).
        public static bool SelectJobVchtypes(VchType vchtype)
        {
            return CheckExists(vchtype, selectJobs);
        }

        // 出库货位 (ShowBillHelper.IsOutGrid tests SaleBill inside it): 销售单, 仓库出库单, 其它出库单 and own-block names that spell out-stock, as SelectJobVchtypes.
        public static bool SlOutVchTypes(VchType vchtype)
        {
            return CheckExists(vchtype, slOuts);
        }

        // 序列号录入 (SN code input): the same members as SNInPutVchtypes.
        public static bool snCodeInputVchtypes(VchType vchtype)
        {
            return CheckExists(vchtype, sales);
        }

        // BillLoopRunner "sn ... 判断是否是销售 之类的单据": the same members as BillSales.
        public static bool SNInPutVchtypes(VchType vchtype)
        {
            return CheckExists(vchtype, sales);
        }

        // 序列号不可改单位 (GoodsPage.BarcodeAndMerge: outside it a serial goods' unit is not changed): the same members as NoSNVchtypes.
        public static bool SnNoUnitChangeVchTypes(VchType vchtype)
        {
            return NoSNVchtypes(vchtype);
        }

        // 序列号销售: SN names the goods kind, sale the bill; the same members as BillSales.
        public static bool SnSaleVchtypes(VchType vchtype)
        {
            return CheckExists(vchtype, sales);
        }

        // 序列号转无序列号 (a serial goods' quantity is not the count of its serial numbers): the same members as NoSNVchtypes.
        public static bool SntoNosn(VchType vchtype)
        {
            return NoSNVchtypes(vchtype);
        }

        // 序列号转无序列号: the same members as SntoNosn.
        public static bool SntoNosnSub(VchType vchtype)
        {
            return SntoNosn(vchtype);
        }

        // 货位 (GoodsPage.SelectorModeEvents "仓库类型的单据才需要仓位", ChangeBillPage tests ChangeToGoods/SameToGoods with it): StockTransfer, ChangeToGoods, StockCheck, StockIn, StockOut, StockModi and own-block names that spell stock, 仓库 or warehouse.
        public static bool StockLocationVchtypes(VchType vchtype)
        {
            return CheckExists(vchtype, stockLocations);
        }

        // 税率: the bills of 税折 (税价分离, BillTypeExt.IsTaxDiscountBill), whose pages show the tax columns.
        public static bool TaxRate_VchTypes(VchType vchtype)
        {
            return ((BillType)(int)vchtype).IsTaxDiscountBill();
        }

        // 含税: the same members as TaxRate_VchTypes.
        public static bool TaxVchtypes(VchType vchtype)
        {
            return TaxRate_VchTypes(vchtype);
        }

        // 两个表格 (two grids): the same members as BillDoubleGrid.
        public static bool TowGridVchtypes(VchType vchtype)
        {
            return BillDoubleGrid(vchtype);
        }

        // 两个仓库 (GoodsPage.DetailCodeEvents ktypeid2): 调拨单 (StockTransfer), 变价调拨单, StockModi (仓库调拨单) and own-block names that spell 调拨, transfer, allot, 转仓 or 移库.
        public static bool TwoStocksVchtypes(VchType vchtype)
        {
            return CheckExists(vchtype, twoStocks);
        }

        // SaleBillPage "销售单XWSALE、销售退货单XWSALERET、进货单XWPURCHASE": 销售单, 销售退货单 (进货单 is an own-block name that does not say VIP pay).
        public static bool VipMultPayVchtypes(VchType vchtype)
        {
            return CheckExists(vchtype, vipMultPays);
        }

        // 会员 (VIP): no stated member's name or comment says it; own-block names that spell vip or 会员.
        public static bool VIPVchTypes(VchType vchtype)
        {
            return CheckExists(vchtype, vips);
        }
    }
}
