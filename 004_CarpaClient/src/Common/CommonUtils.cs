/*
 * Keeps a table from bill type ids, stored as decimal strings, to page descriptors that hold a
 * page url, a bill name and an optional window width and height. The static constructor fills the
 * table once, RegisterBill can add or replace entries afterwards, and doReturnVchUrl reads an
 * entry back with a default size and a fixed size for short host windows. An import wrapper checks
 * installation through the report action before it delegates, and ignores two kinds of exception.
 * A list helper deletes detail rows whose chosen columns are all empty, in two passes so that
 * removal never runs during enumeration.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Carpa.Collections;
using CarpaServer.Proxy;
using System.Windows.Markup;

namespace CarpaClient.Common
{
    /// <summary>
    /// Static, so the bill table is shared by every caller in the application domain; all methods
    /// read or change that one table or work only on their arguments.
    /// </summary>
    public static class CommonUtils
    {


        #region BillUrl
        /// <summary>
        /// 所有单据的Url地址,<BillTypeID, Url>
        /// </summary>
        private static IHashObject _vchUrl;
        /// <summary>
        /// Runs once before the first use of the class, so every lookup sees these entries. Each
        /// entry comes from NewBill, so any array with fewer than two elements would make the
        /// constructor throw, and the type initializer failure would then surface on every later
        /// use of CommonUtils.
        /// </summary>
        static CommonUtils() {
            _vchUrl = new HashObject();
            // A two-element array stores only url and billname; doReturnVchUrl supplies the width
            // and height later.
            _vchUrl.Add("301", NewBill(new object[] { "~/Vch/BuyOrderBill.gaml", "采购订单" }));
            _vchUrl.Add("34", NewBill(new object[] { "~/Vch/BuyBill.gaml", "采购单" }));
            _vchUrl.Add("6", NewBill(new object[] { "~/Vch/BuyBackBill.gaml", "采购退货单" }));
            _vchUrl.Add("161", NewBill(new object[] { "~/Vch/BuyGoodsExchangeBill.gaml", "采购换货单" }));
            _vchUrl.Add("66", NewBill(new object[] { "~/Vch/PayBill.gaml", "付款单" }));

            _vchUrl.Add("144", NewBill(new object[] { "~/Vch/StSendBill.gaml", "受托代销收货单" }));
            _vchUrl.Add("145", NewBill(new object[] { "~/Vch/StGatherBill.gaml", "受托代销结算单" }));
            _vchUrl.Add("146", NewBill(new object[] { "~/Vch/StBackBill.gaml", "受托代销退货单" }));
            _vchUrl.Add("147", NewBill(new object[] { "~/Vch/StChangePriceBill.gaml", "受托代销调价单" }));

            _vchUrl.Add("300", NewBill(new object[] { "~/Vch/SaleOrderBill.gaml", "销售订单单" }));
            _vchUrl.Add("313", NewBill(new object[] { "~/Vch/CombinationOrderBill.gaml", "组合品销售订单" }));
            // The explicit 1100 by 600 equals the defaults that doReturnVchUrl uses, so this entry
            // gets the same size as entries that omit it.
            _vchUrl.Add("11", NewBill(new object[] { "~/Vch/SaleBill.gaml", "销售单", 1100, 600 }));
            _vchUrl.Add("12", NewBill(new object[] { "~/Vch/CombinationSaleBill.gaml", "组合品销售单" }));
            _vchUrl.Add("305", NewBill(new object[] { "~/Vch/RetailBill.gaml", "零售单" }));
            _vchUrl.Add("45", NewBill(new object[] { "~/Vch/SaleBackBill.gaml", "销售退货单" }));
            _vchUrl.Add("46", NewBill(new object[] { "~/Vch/CombinationSaleBackBill.gaml", "组合品销售退货单" }));
            _vchUrl.Add("160", NewBill(new object[] { "~/Vch/SaleGoodsExchangeBill.gaml", "销售换货单" }));
            _vchUrl.Add("4", NewBill(new object[] { "~/Vch/GatherBill.gaml", "收款单" }));

            _vchUrl.Add("140", NewBill(new object[] { "~/Vch/WtSendBill.gaml", "委托代销发货单" }));
            _vchUrl.Add("141", NewBill(new object[] { "~/Vch/WtGatherBill.gaml", "委托代销结算单" }));
            _vchUrl.Add("142", NewBill(new object[] { "~/Vch/WtBackBill.gaml", "委托代销退货单" }));
            _vchUrl.Add("143", NewBill(new object[] { "~/Vch/WtChangePriceBill.gaml", "委托代销调价单" }));

            _vchUrl.Add("164", NewBill(new object[] { "~/Vch/TcBill.gaml", "业务员提成规则设置单" }));

            _vchUrl.Add("17", NewBill(new object[] { "~/Vch/AllotBill.gaml", "同价调拨单" }));
            _vchUrl.Add("21", NewBill(new object[] { "~/Vch/AllotPriceBill.gaml", "变价调拨单" }));
            _vchUrl.Add("22", NewBill(new object[] { "~/Stock/PosAllotApplyBill.gaml", "调货申请单" }));

            _vchUrl.Add("57", NewBill(new object[] { "~/Vch/AdpriceBill.gaml", "成本调价单" }));
            _vchUrl.Add("16", NewBill(new object[] { "~/Vch/PacketBill.gaml", "生产拆装单" }));
            _vchUrl.Add("9", NewBill(new object[] { "~/Vch/LoseBill.gaml", "报损单" }));
            _vchUrl.Add("14", NewBill(new object[] { "~/Vch/OverFlowBill.gaml", "报溢单" }));
            _vchUrl.Add("306", NewBill(new object[] { "~/Vch/DoStockCheckBill.gaml", "盘点单" }));
            _vchUrl.Add("127", NewBill(new object[] { "~/Vch/DoProduceModelBill.gaml", "生产模板" }));
            _vchUrl.Add("412", NewBill(new object[] { "~/Stock/StockUPShelves.gaml", "上架单" }));
            _vchUrl.Add("413", NewBill(new object[] { "~/Stock/StockPickBill.gaml", "拣货单" }));
            _vchUrl.Add("414", NewBill(new object[] { "~/Stock/StockTransportBill.gaml", "运输配送单" }));

            _vchUrl.Add("165", NewBill(new object[] { "~/Vch/RepairReceiveBill.gaml", "维修接件单" }));
            _vchUrl.Add("166", NewBill(new object[] { "~/Vch/RepairSelfBill.gaml", "维修单" }));
            _vchUrl.Add("167", NewBill(new object[] { "~/Vch/RepairGetBackBill.gaml", "维修取件单" }));
            _vchUrl.Add("168", NewBill(new object[] { "~/Vch/RepairChangeBill.gaml", "整机更换单" }));
            _vchUrl.Add("169", NewBill(new object[] { "~/Vch/RepairSendBill.gaml", "送修单" }));
            _vchUrl.Add("170", NewBill(new object[] { "~/Vch/RepairSendBackBill.gaml", "送修返回单" }));
            _vchUrl.Add("171", NewBill(new object[] { "~/Vch/RepairCallBill.gaml", "报修单" }));
            _vchUrl.Add("172", NewBill(new object[] { "~/Vch/RepairGoToBill.gaml", "上门维修单" }));

            _vchUrl.Add("173", NewBill(new object[] { "~/Vch/RepairAllotInBill.gaml", "维修品调入单" }));
            _vchUrl.Add("174", NewBill(new object[] { "~/Vch/RepairAllotOutBill.gaml", "维修品调出单" }));
            _vchUrl.Add("175", NewBill(new object[] { "~/Vch/RepairAllotBill.gaml", "维修品调拨单" }));

            _vchUrl.Add("177", NewBill(new object[] { "~/QP/Vch/QP_Repair_IntPriceBill.gaml", "维修估价单" }));

            _vchUrl.Add("116", NewBill(new object[] { "~/Vch/GatherAddBill.gaml", "应收款增加单" }));
            _vchUrl.Add("115", NewBill(new object[] { "~/Vch/GatherReduceBill.gaml", "应收款减少单" }));
            _vchUrl.Add("128", NewBill(new object[] { "~/Vch/PayAddBill.gaml", "应付款增加单" }));
            _vchUrl.Add("129", NewBill(new object[] { "~/Vch/PayReduceBill.gaml", "应付款减少单" }));
            _vchUrl.Add("36", NewBill(new object[] { "~/Vch/ExpenseBill.gaml", "费用单" }));
            _vchUrl.Add("158", NewBill(new object[] { "~/Vch/CashExpenseBill.gaml", "现金费用单" }));

            _vchUrl.Add("77", NewBill(new object[] { "~/Vch/MoneyChangeBill.gaml", "转款单" }));
            _vchUrl.Add("93", NewBill(new object[] { "~/Vch/InComeBill.gaml", "其他收入单" }));

            _vchUrl.Add("84", NewBill(new object[] { "~/Vch/FixedBuyBill.gaml", "固定资产购买单" }));
            _vchUrl.Add("85", NewBill(new object[] { "~/Vch/FixedSaleBill.gaml", "固定资产变卖单" }));
            _vchUrl.Add("78", NewBill(new object[] { "~/Vch/FixedDepBill.gaml", "固定资产折旧单" }));
            _vchUrl.Add("5", NewBill(new object[] { "~/Vch/ExpenseHappenBill.gaml", "待摊费用发生单" }));
            _vchUrl.Add("10", NewBill(new object[] { "~/Vch/ExpenseAllocateBill.gaml", "待摊费用摊销单" }));
            _vchUrl.Add("415", NewBill(new object[] { "~/Vch/TransportExpenseAmortizeBill.gaml", "运输费用分摊单" }));

            _vchUrl.Add("159", NewBill(new object[] { "~/Vch/AccountCredenceBill.gaml", "会计凭证" }));
            _vchUrl.Add("162", NewBill(new object[] { "~/Vch/SaleInvoiceBill.gaml", "销售发票" }));
            _vchUrl.Add("163", NewBill(new object[] { "~/Vch/BuyInvoiceBill.gaml", "采购发票" }));

            _vchUrl.Add("71", NewBill(new object[] { "~/Vch/BorrowBill.gaml", "借进开单" }));
            _vchUrl.Add("72", NewBill(new object[] { "~/Vch/BorrowBackBill.gaml", "借进还出单" }));
            _vchUrl.Add("87", NewBill(new object[] { "~/Vch/LendBill.gaml", "借出开单" }));
            _vchUrl.Add("88", NewBill(new object[] { "~/Vch/LendBackBill.gaml", "借出还回单" }));
            _vchUrl.Add("139", NewBill(new object[] { "~/Vch/GiveBill.gaml", "赠送单" }));
            _vchUrl.Add("126", NewBill(new object[] { "~/Vch/GiveMeBill.gaml", "获赠单" }));

            _vchUrl.Add("148", NewBill(new object[] { "~/Vch/AdvantageBill.gaml", "返利执行单" }));
            _vchUrl.Add("149", NewBill(new object[] { "~/Vch/PriceProtectBill.gaml", "价保执行单" }));
            _vchUrl.Add("150", NewBill(new object[] { "~/Vch/AdvantageGetBill.gaml", "获利核算执行单" }));
            _vchUrl.Add("151", NewBill(new object[] { "~/Vch/PriceProtectGetBill.gaml", "获得价保执行单" }));

            _vchUrl.Add("180", NewBill(new object[] { "~/QP/Vch/RecycleBill.gaml", "旧件回收单" }));
            // Third and fourth elements become width 710 and height 570; on hosts under 670 high,
            // doReturnVchUrl replaces both.
            _vchUrl.Add("179", NewBill(new object[] { "~/QP/Vch/carWashBill.gaml", "洗车结算单", 710, 570 }));

            _vchUrl.Add("181", NewBill(new object[] { "~/QP/Nvip/VipAddMoneyBill.gaml", "会员储值充值单", 660, 560 }));
            _vchUrl.Add("182", NewBill(new object[] { "~/QP/Nvip/WashCarTimesBill.gaml", "洗车次数卡充值单", 660, 385 }));
            _vchUrl.Add("178", NewBill(new object[] { "~/QP/Vch/QP_FirstRepair_Bill.gaml", "快修单" }));
            _vchUrl.Add("183", NewBill(new object[] { "~/QP/Vch/QP_CentChange_Bill.gaml", "积分兑换单" }));
            _vchUrl.Add("184", NewBill(new object[] { "~/Vch/PriceResponseBill.gaml", "报价单" }));

            _vchUrl.Add("185", NewBill(new object[] { "~/Vch/PriceQueryBill.gaml", "询价单" }));
            _vchUrl.Add("186", NewBill(new object[] { "~/QP/Vch/InsuranceBill.gaml", "保险理赔单" }));

            _vchUrl.Add("189", NewBill(new object[] { "~/Vch/PreSettleBill.gaml", "预收款单" }));
            _vchUrl.Add("190", NewBill(new object[] { "~/Vch/PreSettlePayBill.gaml", "预付款单" }));

            _vchUrl.Add("187", NewBill(new object[] { "~/Stock/InnerStockTran.gaml", "分支机构调拨出库单" }));
            _vchUrl.Add("188", NewBill(new object[] { "~/Stock/InnerInStockTran.gaml", "分支机构调拨入库单" }));
            _vchUrl.Add("192", NewBill(new object[] { "~/QP/Vch/BackingOutBill.gaml", "返修单" }));
            _vchUrl.Add("193", NewBill(new object[] { "~/QP/Vch/ToolInStockBill.gaml", "工具入库台账" }));
            _vchUrl.Add("194", NewBill(new object[] { "~/QP/Vch/ToolOutStockBill.gaml", "工具出库台账" }));
            _vchUrl.Add("195", NewBill(new object[] { "~/QP/Vch/RepairBalanceBill.gaml", "维修结算单" }));
            // Only a width is given, so "height" stays absent here and doReturnVchUrl fills in
            // 600, giving 1250 by 600.
            _vchUrl.Add("196", NewBill(new object[] { "~/QP/Vch/QP_SuccorBill.gaml", "救援单", 1250 }));
            _vchUrl.Add("191", NewBill(new object[] { "~/QP/Vch/MaterialOutStock.gaml", "领料出库单" }));
            _vchUrl.Add("197", NewBill(new object[] { "~/QP/Vch/MaterialBackStock.gaml", "领料退回单" }));
            _vchUrl.Add("200", NewBill(new object[] { "~/QP/Vch/QP_ThreePacketsBill.gaml", "三包索赔单" }));

            _vchUrl.Add("201", NewBill(new object[] { "~/OtherInOutBill/OtherInBill.gaml", "其他入库单" }));
            _vchUrl.Add("202", NewBill(new object[] { "~/OtherInOutBill/OtherOutBill.gaml", "其他出库单" }));
            _vchUrl.Add("198", NewBill(new object[] { "~/QP/Vch/QP_RepairTalkBack_Bill.gaml", "维修回访单" }));

            _vchUrl.Add("204", NewBill(new object[] { "~/Vch/BuyRequestBill.gaml", "请购单" }));
            _vchUrl.Add("203", NewBill(new object[] { "~/Serial/SerialEdiBill.gaml", "序列号调整单" }));
            _vchUrl.Add("205", NewBill(new object[] { "~/Vch/BuyExpenseAmortizeBill.gaml", "采购费用分摊单" }));
            _vchUrl.Add("206", NewBill(new object[] { "~/Vch/SaleExpenseAmortizeBill.gaml", "销售费用分摊单" }));

            _vchUrl.Add("207", NewBill(new object[] { "~/Vch/WxSaleInvoiceBill.gaml", "维修销售发票" }));

            _vchUrl.Add("208", NewBill(new object[] { "~/CarMgr/CarUseRegister.gaml", "使用登记单" }));
            _vchUrl.Add("209", NewBill(new object[] { "~/CarMgr/CarUseFeeIndex.gaml", "车辆费用单" }));
            _vchUrl.Add("210", NewBill(new object[] { "~/AC/VoucherBill.gaml", "会计凭证" }));
            _vchUrl.Add("215", NewBill(new object[] { "~/Vch/RetailBackBill.gaml", "零售退货单" }));

            _vchUrl.Add("212", NewBill(new object[] { "~/Vch/FixedAddBill.gaml", "固定资产增加单" }));
            _vchUrl.Add("213", NewBill(new object[] { "~/Vch/FixedReduceBill.gaml", "固定资产减少单" }));
            _vchUrl.Add("214", NewBill(new object[] { "~/Vch/DepBill.gaml", "固定资产折旧单" }));

            _vchUrl.Add("307", NewBill(new object[] { "~/Base/FixedassetsDoStockCheckBill.gaml", "固定资产盘点单" }));

            _vchUrl.Add("310", NewBill(new object[] { "~/Vch/CapitalTransferBill.gaml", "资金调拨单" }));

            _vchUrl.Add("311", NewBill(new object[] { "~/Vch/NewTcBillData.gaml", "提成单" }));

            _vchUrl.Add("312", NewBill(new object[] { "~/QP/Nvip/VipPlAddMoneyBill.gaml", "会员批量储值充值单" }));

            _vchUrl.Add("400", NewBill(new object[] { "~/Vch/AppraisalInStockBill.gaml", "暂估入库单" }));
            _vchUrl.Add("401", NewBill(new object[] { "~/Vch/AppraisalBackBill.gaml", "暂估退货单" }));
            _vchUrl.Add("402", NewBill(new object[] { "~/Vch/SendPtypeBill.gaml", "发出商品出库单" }));
            _vchUrl.Add("403", NewBill(new object[] { "~/Vch/SendBackBill.gaml", "发出商品退货单" }));
            _vchUrl.Add("404", NewBill(new object[] { "~/Vch/ReceiptForBuyBill.gaml", "采购暂估开票" }));
            _vchUrl.Add("405", NewBill(new object[] { "~/Vch/ReceiptForSaleBill.gaml", "销售发货开票" }));

            _vchUrl.Add("450", NewBill(new object[] { "~/Vch/WLCancelAfterVerification.gaml", "往来核销单" }));

            // Key "303" points to the same page and name as key "313", so both bill types open one
            // page.
            _vchUrl.Add("303", NewBill(new object[] { "~/Vch/CombinationOrderBill.gaml", "组合品销售订单" }));

            _vchUrl.Add("418", NewBill(new object[] { "~/Stock/StockImport.gaml", "仓库入库单" }));
            _vchUrl.Add("419", NewBill(new object[] { "~/Stock/StockExmport.gaml", "仓库出库单" }));
            _vchUrl.Add("420", NewBill(new object[] { "~/Stock/StockAllot.gaml", "仓库调拨单" }));

            _vchUrl.Add("422", NewBill(new object[] { "~/Service/NoInKindInBill.gaml", "期初未实物入库单" }));
            _vchUrl.Add("421", NewBill(new object[] { "~/Service/NoInKindOutBill.gaml", "期初未实物出库单" }));

            //为优惠券单据注册

            _vchUrl.Add("423", NewBill(new object[] { "~/Coupon/CouponInBill.gaml", "优惠券入库单", 1100, 600 }));
            // These four coupon entries give the default size explicitly, which keeps them at 1100
            // by 600 like entries without a size.
            _vchUrl.Add("424", NewBill(new object[] { "~/Coupon/CouponOutBill.gaml", "优惠券出库单", 1100, 600 }));
            _vchUrl.Add("425", NewBill(new object[] { "~/Coupon/CouponAllotBill.gaml", "优惠券调拨单", 1100, 600 }));
            _vchUrl.Add("426", NewBill(new object[] { "~/Coupon/CouponBackBill.gaml", "优惠券退货单", 1100, 600 }));

        }

        /// <summary>
        /// 注册新的单据，方便其他人做扩展
        /// </summary>
        /// <param name="billtype">单据类型</param>
        /// <param name="pageinfo">单据描述{url,width,height,billname}</param>
        public static void RegisterBill(int billtype, IHashObject pageinfo)
        {
            // The indexer replaces any existing entry, so passing a built-in type such as 11
            // overrides the sale bill page. The key is billtype.ToString(), which matches the
            // string keys used in the constructor. pageinfo should use the keys "url", "billname",
            // "width" and "height", as doReturnVchUrl reads those names.
            _vchUrl[billtype.ToString()] = pageinfo;
        }

        /// <summary>
        /// Maps a positional array onto named keys: index 0 to "url", 1 to "billname", 2 to
        /// "width", 3 to "height". Elements past index 3 are ignored, and the values are stored as
        /// given, so width and height stay boxed integers.
        /// </summary>
        private static HashObject NewBill(object[] param)
        {
            // Guards the two required positions before they are indexed; a one-element array would
            // otherwise fail with an index error.
            if (param.Length < 2) throw new Exception("单据的Url参数设置错误,请检查参数格式！");

            HashObject hash = new HashObject();
            hash["url"] = param[0];
            hash["billname"] = param[1];
            // Width and height are added only when present, which lets doReturnVchUrl tell a
            // missing size apart from a given one.
            if (param.Length > 2) hash["width"] = param[2];
            if (param.Length > 3) hash["height"] = param[3];

            return hash;
        }
        /// <summary>
        /// 获取单据的Url地址
        /// </summary>
        /// <param name="billtype"></param>
        /// <returns></returns>
        public static IHashObject doReturnVchUrl(int billtype)
        {
            // An unregistered bill type gets a fresh descriptor with an empty url and bill name
            // and a 1100 by 600 size, so the method never returns null. Callers that need a real
            // page should check "url" for an empty string.
            HashObject url = _vchUrl.GetValue<HashObject>(billtype.ToString(), new HashObject(new string[] { "url", "width", "height", "billname" }, new object[] { "", 1100, 600, "" }));

            // Entries built with only a url and name lack a size; this and the next check fill in
            // 1100 and 600 only where a key is missing, so a width of 1250 set at registration is
            // kept.
            if (!url.ContainsKey("width"))
                url["width"] = 1100;
            if (!url.ContainsKey("height"))
                url["height"] = 600;                      
            
            // The host size is read on every call, so the result follows the current window size
            // and not the size at startup.
            Size Actual = UIUtils.ApplicationHostSize;
            //平板使用兼容性处理
            if (Actual.Height < 670)
            {
                // Overrides any registered size whenever the host is under 670 pixels high. For
                // example, bill 181 registered as 660 by 560 comes back as 1100 by 550 on a host
                // 600 high, and as 660 by 560 on a host 800 high.
                url["width"] = 1100;
                url["height"] = 550;
            }
                
            // The returned descriptor always carries "url", "billname", "width" and "height";
            // "url" and "billname" are empty strings only in the default case.
            return url;
        }

        #endregion


        #region 导入导出

        /// <summary>
        /// 导入, with the report action first, as most pages call it.
        /// </summary>
        public static void RunImport(ReportAction acReport, string typeid, string filterString)
        {
            // Forwards to the overload below with the arguments reordered, so both orders behave
            // identically.
            RunImport(typeid, filterString, acReport);
        }

        /// <summary>
        /// 导入
        /// </summary>
        /// <param name="typeid"></param>
        /// <param name="filterString"></param>
        /// <param name="acReport"></param>
        public static void RunImport(string typeid, string filterString, ReportAction acReport)
        {
            // When the report action reports that the import component is not installed, the
            // method returns without importing and without an error; any prompt to the user
            // depends on CheckInstall.
            bool InstallFlag = acReport.CheckInstall();
            if (!InstallFlag)
            {
                return;
            }

            try
            {
                // The actual import is done by XWClientUtils with the same type id and filter
                // string.
                XWClientUtils.RunImport(typeid, filterString);
            }
            catch (InvalidOperationException)
            { }
            catch (ArgumentException)
            { }
            catch (Exception ex)
            {
                // Any other exception is rethrown as a plain Exception that carries only the
                // message; the original type and stack trace are not attached as an inner
                // exception, so callers can only catch it as Exception.
                throw new Exception(ex.Message);
            }
        }

        #endregion

        #region 通用逻辑

        /// <summary>
        /// 删除明细数据列表中，指定列名的单元格为空值的行
        /// </summary>
        /// <param name="al"></param>
        /// <param name="names"></param>
        public static void DelNullRow(System.Collections.ArrayList al, List<string> names)
        {
            // Matching row indices are collected first and removed afterwards, because removing
            // from the ArrayList inside the foreach would invalidate its enumerator.
            Stack<int> delrows = new Stack<int>();
            int i = 0;
            // Each element is cast to IHashObject by the foreach, so the list must hold only such
            // rows.
            foreach (IHashObject item in al)
            {
                // A row starts as deletable and stays so only while every named column is null or
                // empty. With an empty names list the inner loop never runs and every row is
                // removed.
                bool b = true;
                foreach (string name in names)
                {
                    // Values are read as strings, so a column counts as empty only when
                    // GetValue<string> yields null or "".
                    b = b && string.IsNullOrEmpty(item.GetValue<string>(name));
                    // The first non-empty column settles that the row is kept, so the remaining
                    // names are skipped.
                    if (!b)
                    {
                        break;
                    }
                }

                // Indices are pushed in ascending order, so the stack hands them back from highest
                // to lowest.
                if (b) delrows.Push(i);
                i++;
            }

            // Removing from the highest index down keeps the lower indices valid. With rows 1 and
            // 3 empty, 3 is removed and then 1; removing 1 first would shift the old row 3 to
            // index 2, and RemoveAt(3) would then hit the wrong row or run past the end.
            while (delrows.Count > 0)
            {
                al.RemoveAt(delrows.Pop());
            }
        }

        #endregion

    }
}
