/*
 * Decides, per bill type, whether the user may print and export a bill, then applies those
 * decisions to a bill form's print buttons and data grids. Two lookup methods each rebuild a table
 * that maps a bill type to a flag read from Limit. Each returns the flag for a listed type and
 * true for any type the table does not list. The three SetBillPrintLimit overloads call both
 * lookups and may AND the results with a second switch: a ServerContext entry, or a bool passed in
 * by the caller. They write the results to the ReportAction of the print button and, in the
 * GoodsBillUI overloads, of a control named SerialPrint, then copy the export flag to each grid
 * the form exposes or holds under a known name.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using CarpaServer.Common;
using Galbenia.Windows.Controls;
using CarpaServer.Common.Proxy;
using Galbenia.Windows;

namespace CarpaClient.Vch
{
    /// <summary>
    /// Stateless helper: every member is static and it keeps no field, so each call works out its
    /// answer from Limit, the form and the form's controls as they are at that moment.
    /// </summary>
    public class BillPrintLimitUtils
    {
        //获取单据权限（打印）
        public static bool GetPrintLimit(BillType sbilltype)
        {
            // The table is rebuilt on every call, so each Limit member on the right is read afresh
            // each time and the next call sees any change without a cache to clear. Dictionary.Add
            // throws ArgumentException on a repeated key, so adding a bill type that is already
            // listed makes every call to this method throw.
            Dictionary<BillType, bool> billT = new Dictionary<BillType, bool>();
            // Each entry pairs a bill type with its print flag. Keep this table and the export
            // table in GetReportLimit in step, because a type missing from either one falls
            // through to true there.
            billT.Add(BillType.ST_PRICERESPONSE, Limit.LIMIT_PRICERESPONSE_PRINT);//询价单 
            billT.Add(BillType.RT_SALEORDER, Limit.LIMIT_SALEORDER_PRINT);//销售订单
            billT.Add(BillType.RT_RETAILSALE, Limit.LIMIT_RETAILSALE_PRINT);//零售开单
            billT.Add(BillType.RT_SALE, Limit.LIMIT_SALE_PRINT);//销售开单
            
            billT.Add(BillType.RT_SALE_BACK, Limit.LIMIT_SALE_BACK_PRINT);//销售退货单
            billT.Add(BillType.RT_RETAILSALEBACK, Limit.LIMIT_RETAILSALEBACK_PRINT);//零售退货
            billT.Add(BillType.RT_SALE_GOODSEXCHANGE, Limit.LIMIT_SALE_GOODSEXCHANGE_PRINT);//销售换货单

            billT.Add(BillType.RT_GIVE, Limit.LIMIT_GIVE_PRINT);//赠送单
            billT.Add(BillType.RT_COMMISSION_SALE_SEND, Limit.LIMIT_COMMISSION_SALE_SEND_PRINT);//委托销售发货单
            billT.Add(BillType.RT_COMMISSION_SALE_BACK, Limit.LIMIT_COMMISSION_SALE_BACK_PRINT);//委托销售退货单


            billT.Add(BillType.RT_COMMISSION_SALE_CHANGE_PRICE, Limit.LIMIT_COMMISSION_SALE_CHANGE_PRICE_PRINT);//委托销售调价单
            billT.Add(BillType.RT_COMMISSION_SALE_GATHERING, Limit.LIMIT_COMMISSION_SALE_GATHERING_PRINT);//委托销售结算单

            billT.Add(BillType.AD_SALEBILL_SENDPTYPEOUTBILL, Limit.LIMIT_SALEBILL_SENDPTYPEOUTBILL_PRINT);//门店销售发货单
            billT.Add(BillType.AD_SALEBILL_SENDPTYPEBACKBILL, Limit.LIMIT_SALEBILL_SENDPTYPEBACKBILL_PRINT);//门店销售退货单

            billT.Add(BillType.AD_COMBSET_ORDERBILL, Limit.LIMIT_COMBSET_ORDERBILL_PRINT);//组合套装订货单
            billT.Add(BillType.AD_COMBSET_OUTORDERBILL, Limit.LIMIT_COMBSET_OUTORDERBILL_PRINT);//组合套装出货单
            billT.Add(BillType.AD_COMBSET_RETURNORDERBILL, Limit.LIMIT_COMBSET_RETURNORDERBILL_PRINT);//组合套装退货单
            billT.Add(BillType.ST_PRICEQUERY, Limit.LIMIT_PRICEQUERY_BILL_PRINT);//价格询单   
            billT.Add(BillType.RT_BUYORDER, Limit.LIMIT_BUYORDER_PRINT);// 采购订单
            billT.Add(BillType.RT_BUY, Limit.LIMIT_BUY_VCHTYPE_PRINT);//采购开单
            billT.Add(BillType.RT_BUY_BACK, Limit.LIMIT_BUY_BACK__PRINT);//采购退货单
            billT.Add(BillType.RT_BUY_GOODSEXCHANGE, Limit.LIMIT_BUY_GOODSEXCHANGE_PRINT);//采购换货单
            billT.Add(BillType.RT_GIVEME, Limit.LIMIT_GIVEME_PRINT);//领用单
            billT.Add(BillType.RT_COMMISSION_BUY_SEND, Limit.LIMIT_COMMISSION_BUY_SEND_PRINT);//委托采购进货单
            billT.Add(BillType.RT_COMMISSION_BUY_BACK, Limit.LIMIT_COMMISSION_BUY_BACK_PRINT);//委托采购退货单
            billT.Add(BillType.RT_COMMISSION_BUY_CHANGE_PRICE, Limit.LIMIT_COMMISSION_BUY_CHANGE_PRICE_PRINT);//委托采购调价单
            billT.Add(BillType.RT_COMMISSION_BUY_GATHERING, Limit.LIMIT_COMMISSION_BUY_GATHERING_PRINT);//委托采购结算单
            billT.Add(BillType.RT_BUYREQUEST, Limit.LIMIT_BUYREQUESTBILL_PRINT);//采购申请单   
            billT.Add(BillType.AD_BUYBILL_TEMPESSTORAGEBILL, Limit.LIMIT_BUYBILL_TEMPESSTORAGEBILL_PRINT);//门店采购暂收单
            billT.Add(BillType.AD_BUYBILL_TEMPESBACKBILL, Limit.LIMIT_BUYBILL_TEMPESBACKBILL_PRINT);//门店采购暂收退货单
            billT.Add(BillType.RT_ALLOT, Limit.LIMIT_ALLOT_PRINT);//调拨单
            billT.Add(BillType.RT_PRICE_ALLOT, Limit.LIMIT_PRICE_ALLOT_PRINT);//价格调拨单
            billT.Add(BillType.RT_STYPE_ALLOTIN, Limit.LIMIT_STYPE_ALLOTIN_PRINT);//部门调拨入库单
            billT.Add(BillType.RT_STYPE_ALLOTOUT, Limit.LIMIT_STYPE_ALLOTOUT_PRINT);//部门调拨出库单
            billT.Add(BillType.RT_LOSE, Limit.LIMIT_LOSE_PRINT);
            billT.Add(BillType.RT_GET, Limit.LIMIT_GET_PRINT);
            billT.Add(BillType.RT_LEND, Limit.LIMIT_LEND_PRINT);//租借出库
            billT.Add(BillType.RT_BORROW, Limit.LIMIT_BORROW_PRINT);//借入入库
            billT.Add(BillType.RT_BORROWBACK, Limit.LIMIT_BORROWBACK_PRINT);//借入还出库
            billT.Add(BillType.RT_LENDBACK, Limit.LIMIT_LENDBACK_PRINT);//租借还入库
            billT.Add(BillType.RT_PRODUCT, Limit.LIMIT_PRODUCT_PRINT);
            billT.Add(BillType.RT_OTHERINBILL, Limit.LIMIT_OTHERINBILLL_VCHTYPE_PRINT);//其它入库单  其他开单
            billT.Add(BillType.RT_OTHEROUTBILL, Limit.LIMIT_OTHEROUTBILL_VCHTYPE_PRINT);//其它出库单
            billT.Add(BillType.RT_SERIALEDIVILL, Limit.LIMIT_SERIALEDIVILL_VCHTYPE_PRINT);//序列变形单
            billT.Add(BillType.AD_STOCK_UPSHELVES, Limit.LIMIT_STOCK_UPSHELVES_PRINT);//门店上架单
            billT.Add(BillType.AD_STOCK_PICKING, Limit.LIMIT_STOCK_PICKING_PRINT);//门店拣货单
            billT.Add(BillType.AD_STOCK_DISTRIBUTION, Limit.LIMIT_STOCK_DISTRIBUTION_PRINT);//门店理货单
            billT.Add(BillType.RT_INVOICE_SALEBILL, Limit.LIMIT_INVOICE_SALEBILL_PRINT);//销售打印 发票开单/销售退货发票开单
            billT.Add(BillType.AD_QP_INVOICE_SALEBILL, Limit.LIMIT_QP_INVOICE_SALEBILL_PRINT);//汽配销售发票开单 
            billT.Add(BillType.RT_INVOICE_BUYBILL, Limit.LIMIT_INVOICE_BUYBILL_PRINT);//采购发票开单/采购退货发票开单
            billT.Add(BillType.RT_GATHERING_ADD, Limit.LIMIT_GATHERING_ADD__PRINT);//赠送单应收增加
            billT.Add(BillType.RT_GATHERING_REDUCE, Limit.LIMIT_GATHERING_REDUCE_PRINT);//赠送单应收减少
            billT.Add(BillType.RT_PAY_ADD, Limit.LIMIT_PAY_ADD_PRINT);//采购开单应付增加
            billT.Add(BillType.RT_PAY_REDUCE, Limit.LIMIT_PAY_REDUCE_PRINT);//采购开单应收减少
            billT.Add(BillType.RT_GATHERING, Limit.LIMIT_GATHERING_PRINT);//收款单
            billT.Add(BillType.RT_FUNDSIN, Limit.LIMIT_PAY_PRINT);//付款单
            billT.Add(BillType.RT_PREGATHER, Limit.LIMIT_PREGATHER_PRINT);//预收款单
            billT.Add(BillType.RT_PREPAY, Limit.LIMIT_PREPAY_PRINT);     //预付款单
            billT.Add(BillType.RT_ADVANTAGE, Limit.LIMIT_ADVANTAGE_PRINT);//预期收益
            billT.Add(BillType.RT_ADVANTAGE_GET_VCH, Limit.LIMIT_ADVANTAGE_GET_VCH_PRINT);//收益提取
            billT.Add(BillType.RT_PRICEPROTECT, Limit.LIMIT_PRICEPROTECT_PRINT);//保价赔偿
            billT.Add(BillType.RT_PRICEPROTECT_GET, Limit.LIMIT_PRICEPROTECT_GET_PRINT);//保价领用
            billT.Add(BillType.AD_BTYPEBILL_SALESENDPTYPEINVOICEBILL, Limit.LIMIT_BTYPEBILL_SALESENDPTYPEINVOICEBILL_PRINT);//门店销售发票开单
            billT.Add(BillType.AD_BTYPEBILL_BUYTEMPESINVOICEBILL, Limit.LIMIT_BTYPEBILL_BUYTEMPESINVOICEBILL_PRINT);//门店采购暂收发票开单
            billT.Add(BillType.RT_EXPENSE, Limit.LIMIT_EXPENSE_PRINT);//费用开支单
            billT.Add(BillType.RT_CASH_EXPENSE, Limit.LIMIT_CASH_EXPENSE_PRINT);//现金报销单
            billT.Add(BillType.RT_MONEY_CHANGE, Limit.LIMIT_MONEY_CHANGE_PRINT);//账户转帐
            billT.Add(BillType.RT_OTHER_INCOME, Limit.LIMIT_OTHER_INCOME_PRINT);//其他收入
            billT.Add(BillType.RT_EXPENSE_HAPPEN, Limit.LIMIT_EXPENSE_HAPPEN_VCHTYPE_PRINT);//费用发生
            billT.Add(BillType.RT_EXPENSE_ALLOCATE, Limit.LIMIT_EXPENSE_ALLOCATE_VCHTYPE_PRINT);//费用分摊
            billT.Add(BillType.RT_FIXED_BUY, Limit.LIMIT_FIXED_BUY_VCHTYPE_PRINT);//固定采购开单
            billT.Add(BillType.RT_FIXED_SALE, Limit.LIMIT_FIXED_SALE_VCHTYPE_PRINT);//固定销售开单
            billT.Add(BillType.RT_FIXED_DEPRECIATION_BILL, Limit.LIMIT_FIXED_DEPRECIATION_VCHTYPE_PRINT);//固定折旧单
            billT.Add(BillType.RT_CHANGE_PRICE, Limit.LIMIT_CHANGE_PRICE_VCHTYPE_PRINT);//改价开单
            billT.Add(BillType.RT_ACCOUNT_CREDENCE, Limit.LIMIT_ACCOUNT_CREDENCE_PRINT);//会计记账凭证
            billT.Add(BillType.RT_BUYSHAREFEEBILL, Limit.LIMIT_BUYSHAREFEEBILL_VCHTYPE_PRINT);//采购费用分摊单
            billT.Add(BillType.RT_SALESHAREFEEBILL, Limit.LIMIT_SALESHAREFEEBILL_VCHTYPE_PRINT);// 销售费用分摊单
            billT.Add(BillType.RT_VOURCH, Limit.LIMIT_VOURCH_BILL_PRINT);//一般记帐
            billT.Add(BillType.RT_FIXED_ADD, Limit.LIMIT_FIXED_ADDBILL_PRINT);//固定资产增加
            billT.Add(BillType.RT_FIXED_DEPRECIATION, Limit.LIMIT_FIXED_DEPRECIATIONBILL_PRINT);//固定资产折旧 
            billT.Add(BillType.RT_FIXED_REDUCE, Limit.LIMIT_FIXED_REDUCEBILL_PRINT);//固定资产减少
            billT.Add(BillType.SM_INCENTIVEBILL, Limit.LIMIT_INCENTIVEBILL_PRINT);//促销单打印权限
            billT.Add(BillType.SM_QP_VIPCZ, Limit.LIMIT_QP_VIPCZ_BILL_PRINT);//VIP卡充值单（会员快捷窗口）
            billT.Add(BillType.SM_QP_VIPXCCZ, Limit.LIMIT_QP_VIPXCCZ_BILL_PRINT);//VIP卡消费卡充值单（会员快捷窗口）
            billT.Add(BillType.SM_QP_CENTCHANGE, Limit.LIMIT_QP_CENTCHANGE_BILL_PRINT);//积分兑换单（会员快捷窗口）
            billT.Add(BillType.SM_MEMBERSHIP_BATCHSTOREDBILL, Limit.LIMIT_MEMBERSHIP_BATCHSTOREDBILL_PRINT);//批量储值单
            billT.Add(BillType.RT_WX_ENGAGE_BILL, Limit.LIMIT_WX_ENGAGE_BILL_PRINT);//预约接车单 微修开单
            billT.Add(BillType.RT_WX_SELF_BILL, Limit.LIMIT_WX_SELF_BILL_PRINT);//自接车单
            billT.Add(BillType.RT_WX_GETBACK_BILL, Limit.LIMIT_WX_GETBACK_BILL_PRINT);//收车单
            billT.Add(BillType.RT_WX_REPLACE_BILL, Limit.LIMIT_WX_REPLACE_BILL_PRINT);//代金券
            billT.Add(BillType.RT_WX_SEND_BILL, Limit.LIMIT_WX_SEND_BILL_PRINT);//交车单
            billT.Add(BillType.RT_WX_SENDBACK_BILL, Limit.LIMIT_WX_SENDBACK_BILL_PRINT);//交返修车单
            billT.Add(BillType.RT_WX_CALL_BILL, Limit.LIMIT_WX_CALL_BILL_PRINT);//重新派工单
            billT.Add(BillType.RT_WX_GOTO_BILL, Limit.LIMIT_WX_GOTO_BILL_PRINT);//移动派工单
            billT.Add(BillType.RT_WX_IN_BILL, Limit.LIMIT_WX_IN_BILL_PRINT);//维修配件入库
            billT.Add(BillType.RT_WX_OUT_BILL, Limit.LIMIT_WX_OUT_BILL_PRINT);//维修配件出库
            billT.Add(BillType.RT_WX_MOVE_BILL, Limit.LIMIT_WX_MOVE_BILL_PRINT);//维修配件移位
            billT.Add(BillType.SM_QP_REPAIR_INTPRICE, Limit.LIMIT_QP_REPAIR_INTPRICE_PRINT);//汽修工时结算单（单据快捷窗口）
            billT.Add(BillType.RT_QP_CALLBACK, Limit.LIMIT_QP_CALLBACK_PRINT);//客户回访（单据快捷窗口）
            billT.Add(BillType.RT_QP_FIRSTREPAIR, Limit.LIMIT_QP_FIRSTREPAIR_PRINT);//初检登记单（单据快捷窗口）
            billT.Add(BillType.RT_QP_CARWASH, Limit.LIMIT_QP_CARWASH_PRINT);//工位清洗登记单（单据快捷窗口）
            billT.Add(BillType.RT_MATERIALOUTSTOCK, Limit.LIMIT_MATERIALOUTSTOCK_PRINT);//物料出库单
            billT.Add(BillType.RT_MATERIALBACKSTOCK, Limit.LIMIT_MATERIALBACKSTOCK_PRINT);//物料退还入库单
            billT.Add(BillType.RT_QP_REPAIRBALANCEBILL, Limit.LIMIT_QP_REPAIRBALANCEBILL_PRINT);//素材派工单备货出单
            billT.Add(BillType.RT_BACKINGOUTBILL, Limit.LIMIT_BACKINGOUTBILL_PRINT);//外事维修出库单
            billT.Add(BillType.RT_QP_SUCCORBILL, Limit.LIMIT_QP_SUCCORBILL_PRINT);//救援登记（单据快捷窗口）
            billT.Add(BillType.RT_TOOLINSTOCK, Limit.LIMIT_TOOLINSTOCK_PRINT);//维修工具入库
            billT.Add(BillType.RT_TOOLOUTSTOCK, Limit.LIMIT_TOOLOUTSTOCK_PRINT);//维修工具出库
            billT.Add(BillType.AD_QP_THREEPACKETSBILL, Limit.LIMIT_QP_THREEPACKETSBILL_PRINT);//三包件维修单
            billT.Add(BillType.RT_QP_REPAIRTALKBACK, Limit.LIMIT_QP_REPAIRTALKBACK_PRINT);//返修询问记录
            billT.Add(BillType.RT_INSURANCEBILL, Limit.LIMIT_INSURANCEBILL_PRINT);//保险登记单
            billT.Add(BillType.RT_AUTO_EXPENSE_BILL, Limit.LIMIT_AUTO_EXPENSE_BILL_PRINT);//办公用品开支单
            billT.Add(BillType.RT_AUTO_USEBILL, Limit.LIMIT_AUTO_USEBILL_PRINT);//办公用品消耗单
            billT.Add(BillType.AD_TELLER_FUNDSMOVEBILL, Limit.LIMIT_TELLER_FUNDSMOVEBILL_PRINT);//资金移交单
            billT.Add(BillType.RT_COUPON_IN_BILL, Limit.LIMIT_COUPON_INBILL_PRINT); //优惠券入库单
            billT.Add(BillType.RT_COUPON_OUT_BILL, Limit.LIMIT_COUPON_OUTBILL_PRINT); //优惠券出库单
            billT.Add(BillType.RT_COUPON_ALLOT_BILL, Limit.LIMIT_COUPON_ALLOTBILL_PRINT); //优惠券调拨单
            billT.Add(BillType.RT_COUPON_BACK_BILL, Limit.LIMIT_COUPON_BACKBILL_PRINT); //优惠券退库单

            // Linear scan over the entries, and a match returns that type's flag at once. The
            // dictionary holds each key only once, so at most one entry can match and the result
            // is the same as a keyed lookup.
            foreach (var item in billT)
            {
                if (sbilltype == item.Key)
                {
                    return item.Value;
                }
            }
            // Any bill type not in the table falls through to true, so printing is allowed by
            // default and a type is restricted only by giving it an entry above. For example, a
            // type with no entry returns true here, so in SetBillPrintLimit(GoodsBillUI) only the
            // PrintLimit server entry can still deny printing for it.
            return true;
        }

        //获取单据权限（报表）
        public static bool GetReportLimit(BillType sbilltype)
        {
            // Same shape as GetPrintLimit, but each bill type maps to its export flag. The result
            // drives AllowExport on the ReportAction and on the grids. Like the print table it is
            // rebuilt on each call and throws on a duplicate key.
            Dictionary<BillType, bool> billT = new Dictionary<BillType, bool>();
            billT.Add(BillType.ST_PRICERESPONSE, Limit.LIMIT_PRICERESPONSE_EXPORT);//询价单 
            billT.Add(BillType.RT_SALEORDER, Limit.LIMIT_SALEORDER_EXPORT);//销售订单
            billT.Add(BillType.RT_RETAILSALE, Limit.LIMIT_RETAILSALE_EXPORT);//零售开单
            billT.Add(BillType.RT_SALE, Limit.LIMIT_SALE_EXPORT);//销售开单

            billT.Add(BillType.RT_SALE_BACK, Limit.LIMIT_SALE_BACK_EXPORT);//销售退货单
            billT.Add(BillType.RT_RETAILSALEBACK, Limit.LIMIT_RETAILSALEBACK_EXPORT);//零售退货
            billT.Add(BillType.RT_SALE_GOODSEXCHANGE, Limit.LIMIT_SALE_GOODSEXCHANGE_EXPORT);//销售换货单

            billT.Add(BillType.RT_GIVE, Limit.LIMIT_GIVE_EXPORT);//赠送单
            billT.Add(BillType.RT_COMMISSION_SALE_SEND, Limit.LIMIT_COMMISSION_SALE_SEND_EXPORT);//委托销售发货单
            billT.Add(BillType.RT_COMMISSION_SALE_BACK, Limit.LIMIT_COMMISSION_SALE_BACK_EXPORT);//委托销售退货单


            billT.Add(BillType.RT_COMMISSION_SALE_CHANGE_PRICE, Limit.LIMIT_COMMISSION_SALE_CHANGE_PRICE_EXPORT);//委托销售调价单
            billT.Add(BillType.RT_COMMISSION_SALE_GATHERING, Limit.LIMIT_COMMISSION_SALE_GATHERING_EXPORT);//委托销售结算单

            billT.Add(BillType.AD_SALEBILL_SENDPTYPEOUTBILL, Limit.LIMIT_SALEBILL_SENDPTYPEOUTBILL_EXPORT);//门店销售发货单
            billT.Add(BillType.AD_SALEBILL_SENDPTYPEBACKBILL, Limit.LIMIT_SALEBILL_SENDPTYPEBACKBILL_EXPORT);//门店销售退货单

            billT.Add(BillType.AD_COMBSET_ORDERBILL, Limit.LIMIT_COMBSET_ORDERBILL_EXPORT);//组合套装订货单
            billT.Add(BillType.AD_COMBSET_OUTORDERBILL, Limit.LIMIT_COMBSET_OUTORDERBILL_EXPORT);//组合套装出货单
            billT.Add(BillType.AD_COMBSET_RETURNORDERBILL, Limit.LIMIT_COMBSET_RETURNORDERBILL_EXPORT);//组合套装退货单
            billT.Add(BillType.ST_PRICEQUERY, Limit.LIMIT_PRICEQUERY_BILL_EXPORT);//价格询单   
            billT.Add(BillType.RT_BUYORDER, Limit.LIMIT_BUYORDER_EXPORT);// 采购订单
            billT.Add(BillType.RT_BUY, Limit.LIMIT_BUY_VCHTYPE_EXPORT);//采购开单
            billT.Add(BillType.RT_BUY_BACK, Limit.LIMIT_BUY_BACK__EXPORT);//采购退货单
            billT.Add(BillType.RT_BUY_GOODSEXCHANGE, Limit.LIMIT_BUY_GOODSEXCHANGE_EXPORT);//采购换货单
            billT.Add(BillType.RT_GIVEME, Limit.LIMIT_GIVEME_EXPORT);//领用单
            billT.Add(BillType.RT_COMMISSION_BUY_SEND, Limit.LIMIT_COMMISSION_BUY_SEND_EXPORT);//委托采购进货单
            billT.Add(BillType.RT_COMMISSION_BUY_BACK, Limit.LIMIT_COMMISSION_BUY_BACK_EXPORT);//委托采购退货单
            billT.Add(BillType.RT_COMMISSION_BUY_CHANGE_PRICE, Limit.LIMIT_COMMISSION_BUY_CHANGE_PRICE_EXPORT);//委托采购调价单
            billT.Add(BillType.RT_COMMISSION_BUY_GATHERING, Limit.LIMIT_COMMISSION_BUY_GATHERING_EXPORT);//委托采购结算单
            // This entry reads a Limit member whose name ends in _REPORT rather than _EXPORT. It
            // serves as this bill type's export flag in the same way as every other entry here.
            billT.Add(BillType.RT_BUYREQUEST, Limit.LIMIT_BUYREQUESTBILL_REPORT);//采购申请单
            billT.Add(BillType.AD_BUYBILL_TEMPESSTORAGEBILL, Limit.LIMIT_BUYBILL_TEMPESSTORAGEBILL_EXPORT);//门店采购暂收单
            billT.Add(BillType.AD_BUYBILL_TEMPESBACKBILL, Limit.LIMIT_BUYBILL_TEMPESBACKBILL_EXPORT);//门店采购暂收退货单
            billT.Add(BillType.RT_ALLOT, Limit.LIMIT_ALLOT_EXPORT);//调拨单
            billT.Add(BillType.RT_PRICE_ALLOT, Limit.LIMIT_PRICE_ALLOT_EXPORT);//价格调拨单
            billT.Add(BillType.RT_STYPE_ALLOTIN, Limit.LIMIT_STYPE_ALLOTIN_EXPORT);//部门调拨入库单
            billT.Add(BillType.RT_STYPE_ALLOTOUT, Limit.LIMIT_STYPE_ALLOTOUT_EXPORT);//部门调拨出库单
            billT.Add(BillType.RT_LOSE, Limit.LIMIT_LOSE_EXPORT);
            billT.Add(BillType.RT_GET, Limit.LIMIT_GET_EXPORT);
            billT.Add(BillType.RT_LEND, Limit.LIMIT_LEND_EXPORT);//租借出库
            billT.Add(BillType.RT_BORROW, Limit.LIMIT_BORROW_EXPORT);//借入入库
            billT.Add(BillType.RT_BORROWBACK, Limit.LIMIT_BORROWBACK_EXPORT);//借入还出库
            billT.Add(BillType.RT_LENDBACK, Limit.LIMIT_LENDBACK_EXPORT);//租借还入库
            billT.Add(BillType.RT_PRODUCT, Limit.LIMIT_PRODUCT_EXPORT);
            billT.Add(BillType.RT_OTHERINBILL, Limit.LIMIT_OTHERINBILLL_VCHTYPE_EXPORT);//其它入库单  其他开单
            billT.Add(BillType.RT_OTHEROUTBILL, Limit.LIMIT_OTHEROUTBILL_VCHTYPE_EXPORT);//其它出库单
            billT.Add(BillType.RT_SERIALEDIVILL, Limit.LIMIT_SERIALEDIVILL_VCHTYPE_EXPORT);//序列变形单
            billT.Add(BillType.AD_STOCK_UPSHELVES, Limit.LIMIT_STOCK_UPSHELVES_EXPORT);//门店上架单
            billT.Add(BillType.AD_STOCK_PICKING, Limit.LIMIT_STOCK_PICKING_EXPORT);//门店拣货单
            billT.Add(BillType.AD_STOCK_DISTRIBUTION, Limit.LIMIT_STOCK_DISTRIBUTION_EXPORT);//门店理货单
            billT.Add(BillType.RT_INVOICE_SALEBILL, Limit.LIMIT_INVOICE_SALEBILL_EXPORT);//销售打印 发票开单/销售退货发票开单  
            billT.Add(BillType.AD_QP_INVOICE_SALEBILL, Limit.LIMIT_QP_INVOICE_SALEBILL_EXPORT);//销售打印 发票开单/销售退货发票开单  
            billT.Add(BillType.RT_INVOICE_BUYBILL, Limit.LIMIT_INVOICE_BUYBILL_EXPORT);//采购发票开单/采购退货发票开单
            billT.Add(BillType.RT_GATHERING_ADD, Limit.LIMIT_GATHERING_ADD__EXPORT);//赠送单应收增加
            billT.Add(BillType.RT_GATHERING_REDUCE, Limit.LIMIT_GATHERING_REDUCE_EXPORT);//赠送单应收减少
            billT.Add(BillType.RT_PAY_ADD, Limit.LIMIT_PAY_ADD_EXPORT);//采购开单应付增加
            billT.Add(BillType.RT_PAY_REDUCE, Limit.LIMIT_PAY_REDUCE_EXPORT);//采购开单应收减少
            billT.Add(BillType.RT_GATHERING, Limit.LIMIT_GATHERING_EXPORT);//收款单
            billT.Add(BillType.RT_FUNDSIN, Limit.LIMIT_PAY_EXPORT);//付款单
            billT.Add(BillType.RT_PREGATHER, Limit.LIMIT_PREGATHER_EXPORT);//预收款单
            billT.Add(BillType.RT_PREPAY, Limit.LIMIT_PREPAY_EXPORT);     //预付款单
            billT.Add(BillType.RT_ADVANTAGE, Limit.LIMIT_ADVANTAGE_EXPORT);//预期收益
            billT.Add(BillType.RT_ADVANTAGE_GET_VCH, Limit.LIMIT_ADVANTAGE_GET_VCH_EXPORT);//收益提取
            billT.Add(BillType.RT_PRICEPROTECT, Limit.LIMIT_PRICEPROTECT_EXPORT);//保价赔偿
            billT.Add(BillType.RT_PRICEPROTECT_GET, Limit.LIMIT_PRICEPROTECT_GET_EXPORT);//保价领用
            billT.Add(BillType.AD_BTYPEBILL_BUYTEMPESINVOICEBILL, Limit.LIMIT_BTYPEBILL_BUYTEMPESINVOICEBILL_EXPORT);//门店采购暂收发票开单
            billT.Add(BillType.AD_BTYPEBILL_SALESENDPTYPEINVOICEBILL, Limit.LIMIT_BTYPEBILL_SALESENDPTYPEINVOICEBILL_EXPORT);//门店销售发票开单
            billT.Add(BillType.RT_EXPENSE, Limit.LIMIT_EXPENSE_EXPORT);//费用开支单
            billT.Add(BillType.RT_CASH_EXPENSE, Limit.LIMIT_CASH_EXPENSE_EXPORT);//现金报销单
            billT.Add(BillType.RT_MONEY_CHANGE, Limit.LIMIT_MONEY_CHANGE_EXPORT);//账户转帐
            billT.Add(BillType.RT_OTHER_INCOME, Limit.LIMIT_OTHER_INCOME_EXPORT);//其他收入
            billT.Add(BillType.RT_EXPENSE_HAPPEN, Limit.LIMIT_EXPENSE_HAPPEN_VCHTYPE_EXPORT);//费用发生
            billT.Add(BillType.RT_EXPENSE_ALLOCATE, Limit.LIMIT_EXPENSE_ALLOCATE_VCHTYPE_EXPORT);//费用分摊
            billT.Add(BillType.RT_FIXED_BUY, Limit.LIMIT_FIXED_BUY_VCHTYPE_EXPORT);//固定采购开单
            billT.Add(BillType.RT_FIXED_SALE, Limit.LIMIT_FIXED_SALE_VCHTYPE_EXPORT);//固定销售开单
            billT.Add(BillType.RT_FIXED_DEPRECIATION_BILL, Limit.LIMIT_FIXED_DEPRECIATION_VCHTYPE_EXPORT);//固定折旧单
            billT.Add(BillType.RT_CHANGE_PRICE, Limit.LIMIT_CHANGE_PRICE_VCHTYPE_EXPORT);//改价开单
            billT.Add(BillType.RT_ACCOUNT_CREDENCE, Limit.LIMIT_ACCOUNT_CREDENCE_EXPORT);//会计记账凭证
            billT.Add(BillType.RT_BUYSHAREFEEBILL, Limit.LIMIT_BUYSHAREFEEBILL_VCHTYPE_EXPORT);//采购费用分摊单
            billT.Add(BillType.RT_SALESHAREFEEBILL, Limit.LIMIT_SALESHAREFEEBILL_VCHTYPE_EXPORT);// 销售费用分摊单
            billT.Add(BillType.RT_VOURCH, Limit.LIMIT_VOURCH_BILL_EXPORT);//一般记帐
            billT.Add(BillType.RT_FIXED_ADD, Limit.LIMIT_FIXED_ADDBILL_EXPORT);//固定资产增加
            billT.Add(BillType.RT_FIXED_DEPRECIATION, Limit.LIMIT_FIXED_DEPRECIATIONBILL_EXPORT);//固定资产折旧 
            billT.Add(BillType.RT_FIXED_REDUCE, Limit.LIMIT_FIXED_REDUCEBILL_EXPORT);//固定资产减少
            billT.Add(BillType.SM_INCENTIVEBILL, Limit.LIMIT_INCENTIVEBILL_EXPORT);//促销单导出权限
            billT.Add(BillType.SM_QP_VIPCZ, Limit.LIMIT_QP_VIPCZ_BILL_EXPORT);//VIP卡充值单（会员快捷窗口）
            billT.Add(BillType.SM_QP_VIPXCCZ, Limit.LIMIT_QP_VIPXCCZ_BILL_EXPORT);//VIP卡消费卡充值单（会员快捷窗口）
            billT.Add(BillType.SM_QP_CENTCHANGE, Limit.LIMIT_QP_CENTCHANGE_BILL_EXPORT);//积分兑换单（会员快捷窗口）
            billT.Add(BillType.SM_MEMBERSHIP_BATCHSTOREDBILL, Limit.LIMIT_MEMBERSHIP_BATCHSTOREDBILL_EXPORT);//批量储值单
            billT.Add(BillType.RT_WX_ENGAGE_BILL, Limit.LIMIT_WX_ENGAGE_BILL_EXPORT);//预约接车单 微修开单
            billT.Add(BillType.RT_WX_SELF_BILL, Limit.LIMIT_WX_SELF_BILL_EXPORT);//自接车单
            billT.Add(BillType.RT_WX_GETBACK_BILL, Limit.LIMIT_WX_GETBACK_BILL_EXPORT);//收车单
            billT.Add(BillType.RT_WX_REPLACE_BILL, Limit.LIMIT_WX_REPLACE_BILL_EXPORT);//代位券
            billT.Add(BillType.RT_WX_SEND_BILL, Limit.LIMIT_WX_SEND_BILL_EXPORT);//交车单
            billT.Add(BillType.RT_WX_SENDBACK_BILL, Limit.LIMIT_WX_SENDBACK_BILL_EXPORT);//交返修车单
            billT.Add(BillType.RT_WX_CALL_BILL, Limit.LIMIT_WX_CALL_BILL_EXPORT);//重新派工单
            billT.Add(BillType.RT_WX_GOTO_BILL, Limit.LIMIT_WX_GOTO_BILL_EXPORT);//移动派工单
            billT.Add(BillType.RT_WX_IN_BILL, Limit.LIMIT_WX_IN_BILL_EXPORT);//维修配件入库
            billT.Add(BillType.RT_WX_OUT_BILL, Limit.LIMIT_WX_OUT_BILL_EXPORT);//维修配件出库
            billT.Add(BillType.RT_WX_MOVE_BILL, Limit.LIMIT_WX_MOVE_BILL_EXPORT);//维修配件移位
            billT.Add(BillType.SM_QP_REPAIR_INTPRICE, Limit.LIMIT_QP_REPAIR_INTPRICE_EXPORT);//汽修工时结算单（单据快捷窗口）
            billT.Add(BillType.RT_QP_CALLBACK, Limit.LIMIT_QP_CALLBACK_EXPORT);//客户回访（单据快捷窗口）
            billT.Add(BillType.RT_QP_FIRSTREPAIR, Limit.LIMIT_QP_FIRSTREPAIR_EXPORT);//初检登记单（单据快捷窗口）
            billT.Add(BillType.RT_QP_CARWASH, Limit.LIMIT_QP_CARWASH_EXPORT);//工位清洗登记单（单据快捷窗口）
            billT.Add(BillType.RT_MATERIALOUTSTOCK, Limit.LIMIT_MATERIALOUTSTOCK_EXPORT);//物料出库单
            billT.Add(BillType.RT_MATERIALBACKSTOCK, Limit.LIMIT_MATERIALBACKSTOCK_EXPORT);//物料退还入库单
            billT.Add(BillType.RT_QP_REPAIRBALANCEBILL, Limit.LIMIT_QP_REPAIRBALANCEBILL_EXPORT);//素材派工单备货出单
            billT.Add(BillType.RT_BACKINGOUTBILL, Limit.LIMIT_BACKINGOUTBILL_EXPORT);//外事维修出库单
            billT.Add(BillType.RT_QP_SUCCORBILL, Limit.LIMIT_QP_SUCCORBILL_EXPORT);//救援登记（单据快捷窗口）
            billT.Add(BillType.RT_TOOLINSTOCK, Limit.LIMIT_TOOLINSTOCK_EXPORT);//维修工具入库
            billT.Add(BillType.RT_TOOLOUTSTOCK, Limit.LIMIT_TOOLOUTSTOCK_EXPORT);//维修工具出库
            billT.Add(BillType.AD_QP_THREEPACKETSBILL, Limit.LIMIT_QP_THREEPACKETSBILL_EXPORT);//三包件维修单
            billT.Add(BillType.RT_QP_REPAIRTALKBACK, Limit.LIMIT_QP_REPAIRTALKBACK_EXPORT);//返修询问记录
            billT.Add(BillType.RT_INSURANCEBILL, Limit.LIMIT_INSURANCEBILL_EXPORT);//保险登记单
            billT.Add(BillType.RT_AUTO_EXPENSE_BILL, Limit.LIMIT_AUTO_EXPENSE_BILL_EXPORT);//办公用品开支单
            billT.Add(BillType.RT_AUTO_USEBILL, Limit.LIMIT_AUTO_USEBILL_EXPORT);//办公用品消耗单
            billT.Add(BillType.AD_TELLER_FUNDSMOVEBILL, Limit.LIMIT_TELLER_FUNDSMOVEBILL_EXPORT);//资金移交单
            billT.Add(BillType.RT_COUPON_IN_BILL, Limit.LIMIT_COUPON_INBILL_EXPORT); //优惠券入库单
            billT.Add(BillType.RT_COUPON_OUT_BILL, Limit.LIMIT_COUPON_OUTBILL_EXPORT); //优惠券出库单
            billT.Add(BillType.RT_COUPON_ALLOT_BILL, Limit.LIMIT_COUPON_ALLOTBILL_EXPORT); //优惠券调拨单
            billT.Add(BillType.RT_COUPON_BACK_BILL, Limit.LIMIT_COUPON_BACKBILL_EXPORT); //优惠券退库单

            // Same linear scan as in GetPrintLimit: the entry whose key equals the requested type
            // decides the result.
            foreach (var item in billT)
            {
                if (sbilltype == item.Key)
                {
                    return item.Value;
                }
            }
            // Unlisted bill types can be exported by default, so export is withheld only for types
            // that have an entry whose flag is false.
            return true;
        }

        //主子单据保存后设置打印和报表权限
        public static void SetBillPrintLimit(GoodsBillUI Pack)
        {
            // The print flag needs both the per-type Limit flag and the form's PrintLimit
            // server-context entry to be true. && short-circuits, so the entry is not read when
            // the type flag is false. Convert.ToBoolean turns a null entry into false and parses
            // strings such as "True" or "false", but throws FormatException on a string it cannot
            // parse. Example: Limit print true, Limit export false and entry "True" give print
            // true and export false.
            bool buttonPrintLimit = GetPrintLimit(Pack.BillType) && Convert.ToBoolean(Pack.Form.ServerContext["PrintLimit"]);
            // The same PrintLimit entry also gates export; this overload has no separate server
            // switch for exporting.
            bool buttonReportLimit = GetReportLimit(Pack.BillType) && Convert.ToBoolean(Pack.Form.ServerContext["PrintLimit"]);

            // Pack.btnPrint is optional. When it is present, its Action must be a ReportAction,
            // because the as cast yields null for any other type and the assignment below would
            // then throw NullReferenceException.
            if (Pack.btnPrint != null)
            {
                ReportAction ra = Pack.btnPrint.Action as ReportAction;
                // AllowPrint and AllowExport are set separately, so the action can offer printing
                // without export, or the reverse.
                ra.AllowPrint = buttonPrintLimit;
                ra.AllowExport = buttonReportLimit;
            }

            // SerialPrint is looked up by name on the form at each access, and a form without that
            // control skips this block. Its ReportAction gets the same print and export flags as
            // btnPrint.
            if (Pack.Form.FindControl<XWPrintButton>("SerialPrint") != null)
            {
                ReportAction ra = Pack.Form.FindControl<XWPrintButton>("SerialPrint").Action as ReportAction;
                ra.AllowPrint = buttonPrintLimit;
                ra.AllowExport = buttonReportLimit;

                // The button is disabled and hidden only when both print and export are denied; if
                // either is allowed it is left as it is. This method never sets IsEnabled or
                // IsVisible back to true, so it does not show again a button that an earlier call
                // hid. Example: print false and export true keeps the button, and its action then
                // offers export only.
                if (buttonPrintLimit == false && buttonReportLimit == false)
                {
                    Pack.Form.FindControl<XWPrintButton>("SerialPrint").IsEnabled = false;
                    Pack.Form.FindControl<XWPrintButton>("SerialPrint").IsVisible = false;
                }
            }

            // A rule that affects only the grids. If the main print button exists but is disabled,
            // export is currently allowed, and UserConfig.BillPrintOrder returns true for this
            // bill type, grid export is turned off. This check runs after both ReportActions were
            // set, so they keep the earlier export value; moving it above them would also take
            // export away from the buttons. When btnPrint is null, && stops before IsEnabled is
            // read.
            if (Pack.btnPrint != null && !Pack.btnPrint.IsEnabled && buttonReportLimit == true
                && UserConfig.BillPrintOrder(Pack.BillType))
                buttonReportLimit = false;

            // Each grid exposed on Pack gets the same export flag; each one is optional and a null
            // one is skipped.
            if (Pack.Grid != null) Pack.Grid.AllowExport = buttonReportLimit;
            if (Pack.GridIn != null) Pack.GridIn.AllowExport = buttonReportLimit;
            if (Pack.GridOut != null) Pack.GridOut.AllowExport = buttonReportLimit;
            if (Pack.GridPtype != null) Pack.GridPtype.AllowExport = buttonReportLimit;
            if (Pack.GridRI != null) Pack.GridRI.AllowExport = buttonReportLimit;

            // Grids are also looked up by name on the form, which covers forms whose grids Pack
            // does not expose. A control found here may be one already set above; writing the same
            // value again leaves it unchanged. FindControl runs twice for each name, once for the
            // null test and once for the assignment.
            if (Pack.Form.FindControl<XWGrid>("GridItems") != null) Pack.Form.FindControl<XWGrid>("GridItems").AllowExport = buttonReportLimit;
            if (Pack.Form.FindControl<XWGrid>("GridFy") != null) Pack.Form.FindControl<XWGrid>("GridFy").AllowExport = buttonReportLimit;
            if (Pack.Form.FindControl<XWGrid>("CURGrid") != null) Pack.Form.FindControl<XWGrid>("CURGrid").AllowExport = buttonReportLimit;
            if (Pack.Form.FindControl<XWGrid>("GridRI") != null) Pack.Form.FindControl<XWGrid>("GridRI").AllowExport = buttonReportLimit;
            if (Pack.Form.FindControl<XWGrid>("Grid") != null) Pack.Form.FindControl<XWGrid>("Grid").AllowExport = buttonReportLimit;
        }

        public static void SetBillPrintLimit(BillType billtype, XWPrintButton button)
        {
            // Overload for a standalone print button with no GoodsBillUI. Only the per-type Limit
            // flags count: there is no PrintLimit server entry and no BillPrintOrder rule, so an
            // unlisted type gets both print and export.
            bool buttonPrintLimit = GetPrintLimit(billtype);
            bool buttonReportLimit = GetReportLimit(billtype);

            // A null button makes the whole method do nothing. Otherwise its Action must be a
            // ReportAction, as in the other overloads.
            if (button != null)
            {
                ReportAction ra = button.Action as ReportAction;
                ra.AllowPrint = buttonPrintLimit;
                ra.AllowExport = buttonReportLimit;
            }

            // Only a grid named Grid on the button's form is updated, and no other grid is
            // touched. The null test on button comes first, so button.Form is never read through a
            // null reference.
            if (button != null && button.Form.FindControl<XWGrid>("Grid") != null) button.Form.FindControl<XWGrid>("Grid").AllowExport = buttonReportLimit;
        }

        //根据各系统参数设置打印或报表权限
        public static void SetBillPrintLimit(GoodsBillUI Pack, bool printlimit)
        {
            // The ternary gives the same value as GetPrintLimit(...) && printlimit: a false type
            // flag forces false, and otherwise the caller's printlimit decides. Both lookups
            // always run here, unlike the short-circuit && of the first overload. The caller's
            // bool takes the place of the ServerContext PrintLimit entry. Example: type flag true
            // with printlimit false gives false, and type flag false with printlimit true also
            // gives false.
            bool buttonPrintLimit = GetPrintLimit(Pack.BillType) == false ? false : printlimit;
            // The same printlimit also gates export, so passing false withholds both print and
            // export whatever the Limit export flag says.
            bool buttonReportLimit = GetReportLimit(Pack.BillType) == false ? false : printlimit;

            // From here the body repeats the first GoodsBillUI overload step by step: button
            // actions, hiding SerialPrint, the BillPrintOrder check, then every grid. Keep the two
            // bodies in step when changing either one.
            if (Pack.btnPrint != null)
            {
                ReportAction ra = Pack.btnPrint.Action as ReportAction;
                ra.AllowPrint = buttonPrintLimit;
                ra.AllowExport = buttonReportLimit;
            }

            if (Pack.Form.FindControl<XWPrintButton>("SerialPrint") != null)
            {
                ReportAction ra = Pack.Form.FindControl<XWPrintButton>("SerialPrint").Action as ReportAction;
                ra.AllowPrint = buttonPrintLimit;
                ra.AllowExport = buttonReportLimit;

                // As before, SerialPrint is hidden only when both flags are false, and printlimit
                // false on its own is enough to cause that.
                if (buttonPrintLimit == false && buttonReportLimit == false)
                {
                    Pack.Form.FindControl<XWPrintButton>("SerialPrint").IsEnabled = false;
                    Pack.Form.FindControl<XWPrintButton>("SerialPrint").IsVisible = false;
                }
            }

            // The BillPrintOrder check again comes after the button actions, so it narrows only
            // grid export and leaves the ReportActions as set above.
            if (Pack.btnPrint != null && !Pack.btnPrint.IsEnabled && buttonReportLimit == true
                && UserConfig.BillPrintOrder(Pack.BillType))
                buttonReportLimit = false;

            if (Pack.Grid != null) Pack.Grid.AllowExport = buttonReportLimit;
            if (Pack.GridIn != null) Pack.GridIn.AllowExport = buttonReportLimit;
            if (Pack.GridOut != null) Pack.GridOut.AllowExport = buttonReportLimit;
            if (Pack.GridPtype != null) Pack.GridPtype.AllowExport = buttonReportLimit;
            if (Pack.GridRI != null) Pack.GridRI.AllowExport = buttonReportLimit;

            if (Pack.Form.FindControl<XWGrid>("GridItems") != null) Pack.Form.FindControl<XWGrid>("GridItems").AllowExport = buttonReportLimit;
            if (Pack.Form.FindControl<XWGrid>("GridFy") != null) Pack.Form.FindControl<XWGrid>("GridFy").AllowExport = buttonReportLimit;
            if (Pack.Form.FindControl<XWGrid>("CURGrid") != null) Pack.Form.FindControl<XWGrid>("CURGrid").AllowExport = buttonReportLimit;
            if (Pack.Form.FindControl<XWGrid>("GridRI") != null) Pack.Form.FindControl<XWGrid>("GridRI").AllowExport = buttonReportLimit;
            // Grid is looked up by name even after Pack.Grid was set; whether or not it is the
            // same control, it gets the same export value.
            if (Pack.Form.FindControl<XWGrid>("Grid") != null) Pack.Form.FindControl<XWGrid>("Grid").AllowExport = buttonReportLimit;
        }
    }
}
