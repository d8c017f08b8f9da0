/*
 * Gives the client one static, read-only boolean for each operator permission, grouped loosely by
 * module and bill type. Every property gets its answer the same way: it passes the OperatorLimit
 * member of the same name to GetValue and returns that result unchanged. No property keeps a
 * field, a cached copy or a setter, so whatever state the answer depends on sits behind GetValue
 * and is consulted again on every read. The properties never call one another, so they need no
 * call order among themselves, and holding one permission never implies another through this code.
 * The class also declares itself an IClientCacheConsumer, though none of the members here use that
 * role.
 */
using System.Windows;
using Galbenia.Windows.Common;
using CarpaServer.Common.Proxy;
using Galbenia.Windows.Controls;
using System.Windows.Controls;

namespace CarpaClient
{
    public partial class Limit : IClientCacheConsumer
    {
        #region 还存在权限ID但表中取不到，需确认而保留
               
        /// <summary>
        ///固定资产模块--初始化--新增本位币

        ///备注：

        /// </summary>
        public static bool LIMIT_FIXED_CARD_INIADD
        {
            // The region directive only groups text in the editor. This getter compiles and
            // behaves exactly like those outside the region, handing its same-named OperatorLimit
            // member to GetValue on each access.
            get { return GetValue(OperatorLimit.LIMIT_FIXED_CARD_INIADD); }
        }
        #endregion

        /// <summary>
        ///记账模块 -- 结转 -- 结转
        ///备注：
        /// </summary>
        public static bool LIMIT_AC_ACCOUNTBAKABCEBUSINES
        {
            // The carry-forward action has separate print and export flags further down. Each of
            // the three reads a different OperatorLimit member, so a true value here tells a
            // caller nothing about whether printing or exporting the same screen is allowed.
            get { return GetValue(OperatorLimit.LIMIT_AC_ACCOUNTBAKABCEBUSINES); }
        }

        /// <summary>
        ///基础平台--基础信息--库存价格分配参数

        ///备注：

        /// </summary>
        public static bool LIMIT_GOODSSTOCK_DISTRIBUTE_STYPE
        {
            // Like every property in this class it has no setter and no backing field. The value
            // cannot be changed through Limit; it only ever reflects what GetValue reports at the
            // moment of the read.
            get { return GetValue(OperatorLimit.LIMIT_GOODSSTOCK_DISTRIBUTE_STYPE); }
        }

        /// <summary>
        ///基础平台--基础信息--商品价格表-浏览模式 --其它方式
        ///备注：
        /// </summary>
        public static bool LIMIT_PRICE_BASEINFO_MODIFYOTHER
        {
            // This browse-mode flag is separate from the edit-mode price table flags further down.
            // Code that guards the same screen in both modes has to read the getter that matches
            // the mode actually shown.
            get { return GetValue(OperatorLimit.LIMIT_PRICE_BASEINFO_MODIFYOTHER); }
        }

        /// <summary>
        ///基础平台--基础信息--商品价格表-浏览模式 ----清除断档
        ///备注：
        /// </summary>
        public static bool LIMIT_PRICE_BASEINFO_CLEARSTOP
        {
            // LIMIT_PRICE_RULE_CLEARSTOP guards the same clearing action in edit mode but reads a
            // different OperatorLimit member. The two can disagree: for example, this one may
            // return true while that one returns false, and neither getter looks at the other.
            get { return GetValue(OperatorLimit.LIMIT_PRICE_BASEINFO_CLEARSTOP); }
        }

        /// <summary>
        ///基础平台--审核/复核--审核/复核 --批量审核
        ///备注：
        /// </summary>
        public static bool LIMIT_PASS_ALLUNPASSVOUCHER
        {
            // This is the only batch-approval flag in the file. The batch reversal, abandon and
            // re-check reversal flags below each read their own member, so a screen offering both
            // approve and reverse actions must test each getter on its own.
            get { return GetValue(OperatorLimit.LIMIT_PASS_ALLUNPASSVOUCHER); }
        }

        /// <summary>
        ///基础平台--系统级--单据有效性检查---其它方式
        ///备注：
        /// </summary>
        public static bool LIMIT_SYSTEM_BILLVALIDITYCHECK
        {
            // The value is worked out again on every access because the getter keeps nothing. A
            // caller that reads it once per row in a loop therefore calls GetValue once per row.
            get { return GetValue(OperatorLimit.LIMIT_SYSTEM_BILLVALIDITYCHECK); }
        }

        /// <summary>
        ///基础平台--基础信息--商品价格表-编辑模式 ----调价
        ///备注：
        /// </summary>
        public static bool LIMIT_PRICE_CHANGEPRICE
        {
            // Price change in edit mode is independent of the browse-mode flags above. A true
            // value from LIMIT_PRICE_BASEINFO_MODIFYOTHER does not make this one true.
            get { return GetValue(OperatorLimit.LIMIT_PRICE_CHANGEPRICE); }
        }

        /// <summary>
        ///基础平台--基础信息--商品价格表-编辑模式 ---清除断档
        ///备注：
        /// </summary>
        public static bool LIMIT_PRICE_RULE_CLEARSTOP
        {
            // This is the edit-mode counterpart of LIMIT_PRICE_BASEINFO_CLEARSTOP. It is tied to
            // OperatorLimit.LIMIT_PRICE_RULE_CLEARSTOP only, so renaming or removing that member
            // stops this file from compiling, not just this check.
            get { return GetValue(OperatorLimit.LIMIT_PRICE_RULE_CLEARSTOP); }
        }

        /// <summary>
        ///基础平台--审核/复核--批量审核--批量反审核

        ///备注：

        /// </summary>
        public static bool LIMIT_VOUCH_BATCH_ANTIAUDIT
        {
            // This is the first of three batch reversal flags that share the same menu path in
            // their summaries. Each maps to a separate OperatorLimit member, so the summary text
            // alone cannot tell them apart; the property name is what decides.
            get { return GetValue(OperatorLimit.LIMIT_VOUCH_BATCH_ANTIAUDIT); }
        }

        /// <summary>
        ///基础平台--审核/复核--批量审核--批量弃审

        ///备注：

        /// </summary>
        public static bool LIMIT_VOUCH_BATCH_ANTICHECK
        {
            // This is the batch abandon-audit flag, read independently of the reverse-audit flag
            // above and the re-check reversal flag below.
            get { return GetValue(OperatorLimit.LIMIT_VOUCH_BATCH_ANTICHECK); }
        }

        /// <summary>
        ///基础平台--审核/复核--批量审核--批量返复核

        ///备注：

        /// </summary>
        public static bool LIMIT_VOUCH_BATCH_ANTIRECHECK
        {
            // This is the third batch reversal flag. Together with the two above it covers three
            // distinct reversal actions, and no getter combines them into one answer.
            get { return GetValue(OperatorLimit.LIMIT_VOUCH_BATCH_ANTIRECHECK); }
        }

        /// <summary>
        ///基础平台--基础信息--调价单-价格优先级--生成价格表

        ///备注：

        /// </summary>
        public static bool LIMIT_PRICE_RULEPRIORITY_EXPORT
        {
            // This guards generating a price table from the price priority settings. It has no tie
            // to the price-change flags above beyond the shared module in its summary.
            get { return GetValue(OperatorLimit.LIMIT_PRICE_RULEPRIORITY_EXPORT); }
        }

        /// <summary>
        ///记账模块--结转--结转--打印

        ///备注：

        /// </summary>
        public static bool LIMIT_AC_ACCOUNTBAKABCEBUSINES_PRINT
        {
            // Printing the carry-forward screen is checked apart from running the carry-forward
            // itself (LIMIT_AC_ACCOUNTBAKABCEBUSINES). An operator may, for example, be allowed to
            // print but not to carry forward, and each getter would report that faithfully.
            get { return GetValue(OperatorLimit.LIMIT_AC_ACCOUNTBAKABCEBUSINES_PRINT); }
        }

        /// <summary>
        ///记账模块--结转--结转--导出

        ///备注：

        /// </summary>
        public static bool LIMIT_AC_ACCOUNTBAKABCEBUSINES_EXPORT
        {
            // The export flag for the same screen follows the same pattern as print. It reads its
            // own member, and the value is not derived from the print or action flags.
            get { return GetValue(OperatorLimit.LIMIT_AC_ACCOUNTBAKABCEBUSINES_EXPORT); }
        }

        /// <summary>
        ///基础平台--基础信息--销售价格

        ///备注：

        /// </summary>
        public static bool LIMIT_SALEPRCECHOISE
        {
            // Sale, purchase and cost price visibility (this and the next two) are three separate
            // flags. Code that hides price columns has to read the one matching the price kind of
            // each column.
            get { return GetValue(OperatorLimit.LIMIT_SALEPRCECHOISE); }
        }

        /// <summary>
        ///基础平台--基础信息--采购价格

        ///备注：

        /// </summary>
        public static bool LIMIT_BUYPRICECHOISE
        {
            // This is the purchase price flag, independent of the sale and cost price flags on
            // either side.
            get { return GetValue(OperatorLimit.LIMIT_BUYPRICECHOISE); }
        }

        /// <summary>
        ///基础平台--基础信息--成本价格

        ///备注：

        /// </summary>
        public static bool LIMIT_STOCKPRICECHOISE
        {
            // This is the cost price flag, independent of the sale and purchase price flags above.
            get { return GetValue(OperatorLimit.LIMIT_STOCKPRICECHOISE); }
        }

        /// <summary>
        ///基础平台--基础信息--审核单据由后台自动审

        ///备注：

        /// </summary>
        public static bool LIMIT_AUDITBILL_AUTOPASS
        {
            // This flag concerns audited bills being passed automatically in the background. As
            // with every getter here, the value is only reported; this class performs no audit
            // itself.
            get { return GetValue(OperatorLimit.LIMIT_AUDITBILL_AUTOPASS); }
        }

        /// <summary>
        ///销售模块--销售单--超额预警暂存

        ///备注：

        /// </summary>
        public static bool LIMIT_SALEBILL_OVERCREDIT_SAVE
        {
            // The over-credit warning flags below split by bill and action. This one covers
            // temporary saving of a sale bill, and LIMIT_SALEBILL_OVERCREDIT_PASS covers passing
            // it, so a caller handling both outcomes reads both.
            get { return GetValue(OperatorLimit.LIMIT_SALEBILL_OVERCREDIT_SAVE); }
        }

        /// <summary>
        ///销售模块--销售单--超额预警审核

        ///备注：

        /// </summary>
        public static bool LIMIT_SALEBILL_OVERCREDIT_PASS
        {
            // Passing a sale bill that triggered the over-credit warning is checked separately
            // from saving it. A true value for save does not make this one true.
            get { return GetValue(OperatorLimit.LIMIT_SALEBILL_OVERCREDIT_PASS); }
        }

        /// <summary>
        ///销售模块--销售订单--超额预警保存

        ///备注：

        /// </summary>
        public static bool LIMIT_SALEORDER_OVERCREDIT_SAVE
        {
            // This is the over-credit save flag for sale orders, distinct from the sale bill flags
            // above, even though the action described is similar.
            get { return GetValue(OperatorLimit.LIMIT_SALEORDER_OVERCREDIT_SAVE); }
        }

        /// <summary>
        ///提成/往来-往来提成统计-查询

        ///备注：

        /// </summary>
        public static bool LIMIT_ARAPCOMMISSION_DETAILT_SEARCH
        {
            // The commission statistics screen has three flags: query, print and export. Each is
            // read on its own, so hiding print and export buttons needs their own getters, not
            // this query flag.
            get { return GetValue(OperatorLimit.LIMIT_ARAPCOMMISSION_DETAILT_SEARCH); }
        }

        /// <summary>
        ///提成/往来-往来提成统计-打印

        ///备注：

        /// </summary>
        public static bool LIMIT_ARAPCOMMISSION_DETAILT_PRINT
        {
            // This is the print flag for commission statistics, independent of whether querying
            // the same screen is allowed.
            get { return GetValue(OperatorLimit.LIMIT_ARAPCOMMISSION_DETAILT_PRINT); }
        }

        /// <summary>
        ///提成/往来-往来提成统计-导出

        ///备注：

        /// </summary>
        public static bool LIMIT_ARAPCOMMISSION_DETAILT_EXPORT
        {
            // This is the export flag for commission statistics, read separately from query and
            // print.
            get { return GetValue(OperatorLimit.LIMIT_ARAPCOMMISSION_DETAILT_EXPORT); }
        }

        /// <summary>
        ///批价\报价反应--批价单方案设置-查询

        ///备注：

        /// </summary>
        public static bool LIMIT_PRICENAMESET
        {
            // The pricing scheme settings have query, edit, print and export flags (this and the
            // next three), each bound to its own OperatorLimit member.
            get { return GetValue(OperatorLimit.LIMIT_PRICENAMESET); }
        }

        /// <summary>
        ///批价\报价反应--批价单方案设置--编辑

        ///备注：

        /// </summary>
        public static bool LIMIT_PRICENAMESET_EDIT
        {
            // Editing the pricing scheme is not implied by being allowed to query it, since this
            // getter never consults LIMIT_PRICENAMESET.
            get { return GetValue(OperatorLimit.LIMIT_PRICENAMESET_EDIT); }
        }

        /// <summary>
        ///批价\报价反应--批价单方案设置--打印

        ///备注：

        /// </summary>
        public static bool LIMIT_PRICENAMESET_PRINT
        {
            // This is the print flag for pricing scheme settings, evaluated independently of the
            // edit and query flags.
            get { return GetValue(OperatorLimit.LIMIT_PRICENAMESET_PRINT); }
        }

        /// <summary>
        ///批价\报价反应--批价单方案设置--导出

        ///备注：

        /// </summary>
        public static bool LIMIT_PRICENAMESET_EXPORT
        {
            // This is the export flag for pricing scheme settings, evaluated independently of the
            // three flags above.
            get { return GetValue(OperatorLimit.LIMIT_PRICENAMESET_EXPORT); }
        }

        /// <summary>
        ///批价\报价反应-批价反应单-编辑

        ///备注：

        /// </summary>
        public static bool LIMIT_PRICERESPONSE_EDIT
        {
            // The price response bill offers an edit flag and a query flag here. Each returns
            // whatever GetValue gives for its own member, with no fallback from one to the other.
            get { return GetValue(OperatorLimit.LIMIT_PRICERESPONSE_EDIT); }
        }

        /// <summary>
        ///批价\报价反应-批价反应单-查询

        ///备注：

        /// </summary>
        public static bool LIMIT_PRICERESPONSE_QUERY
        {
            // This is the query flag for the price response bill, separate from the edit flag
            // above.
            get { return GetValue(OperatorLimit.LIMIT_PRICERESPONSE_QUERY); }
        }

        /// <summary>
        ///销售订单--销售订单-编辑

        ///备注：

        /// </summary>
        public static bool LIMIT_SALEORDER_EDIT
        {
            // The sale order has an edit flag and a query flag in this block. Code that opens an
            // order read-only should test this edit flag before enabling any changes.
            get { return GetValue(OperatorLimit.LIMIT_SALEORDER_EDIT); }
        }

        /// <summary>
        ///销售订单--销售订单-查询

        ///备注：

        /// </summary>
        public static bool LIMIT_SALEORDER_QUERY
        {
            // This is the sale order query flag. A true value here does not grant editing, because
            // LIMIT_SALEORDER_EDIT is read separately.
            get { return GetValue(OperatorLimit.LIMIT_SALEORDER_QUERY); }
        }

        /// <summary>
        ///零售模块--零售单--编辑

        ///备注：

        /// </summary>
        public static bool LIMIT_RETAILSALE_EDIT
        {
            // From here on most bill types follow an edit, delete, query triple. Within each
            // triple the three getters are independent: an operator may, for example, hold delete
            // without query, and the code reports exactly that.
            get { return GetValue(OperatorLimit.LIMIT_RETAILSALE_EDIT); }
        }

        /// <summary>
        ///零售模块--零售单--删除

        ///备注：

        /// </summary>
        public static bool LIMIT_RETAILSALE_DEL
        {
            // This is the delete flag for retail bills, checked apart from edit. A caller allowing
            // deletion should read this getter, not infer it from LIMIT_RETAILSALE_EDIT.
            get { return GetValue(OperatorLimit.LIMIT_RETAILSALE_DEL); }
        }

        /// <summary>
        ///零售模块--零售单--查询

        ///备注：

        /// </summary>
        public static bool LIMIT_RETAILSALE_QUERY
        {
            // This is the query flag for retail bills, the third member of the retail triple.
            get { return GetValue(OperatorLimit.LIMIT_RETAILSALE_QUERY); }
        }

        /// <summary>
        ///销售模块--销售开单--编辑

        ///备注：

        /// </summary>
        public static bool LIMIT_SALE_EDIT
        {
            // This is the sale bill triple. The property names mirror the OperatorLimit member
            // names exactly, so a new bill flag is added by pairing a new member with a getter of
            // the same name.
            get { return GetValue(OperatorLimit.LIMIT_SALE_EDIT); }
        }

        /// <summary>
        ///销售模块--销售开单--删除

        ///备注：

        /// </summary>
        public static bool LIMIT_SALE_DEL
        {
            // This is the sale bill delete flag, separate from the edit and query flags around it.
            get { return GetValue(OperatorLimit.LIMIT_SALE_DEL); }
        }

        /// <summary>
        ///销售模块--销售开单--查询

        ///备注：

        /// </summary>
        public static bool LIMIT_SALE_QUERY
        {
            // This is the sale bill query flag. It is the one to test before listing existing sale
            // bills.
            get { return GetValue(OperatorLimit.LIMIT_SALE_QUERY); }
        }

        /// <summary>
        ///销售模块--销售退货--编辑

        ///备注：

        /// </summary>
        public static bool LIMIT_SALE_BACK_EDIT
        {
            // Sale returns have their own triple, not shared with sale bills. Allowing sale bill
            // edits does not allow editing returns.
            get { return GetValue(OperatorLimit.LIMIT_SALE_BACK_EDIT); }
        }

        /// <summary>
        ///销售模块--销售退货--删除

        ///备注：

        /// </summary>
        public static bool LIMIT_SALE_BACK_DEL
        {
            // This is the sale return delete flag, independent of its edit and query partners.
            get { return GetValue(OperatorLimit.LIMIT_SALE_BACK_DEL); }
        }

        /// <summary>
        ///销售模块--销售退货--查询

        ///备注：

        /// </summary>
        public static bool LIMIT_SALE_BACK_QUERY
        {
            // This is the sale return query flag.
            get { return GetValue(OperatorLimit.LIMIT_SALE_BACK_QUERY); }
        }

        /// <summary>
        ///销售模块--销售换货--编辑

        ///备注：

        /// </summary>
        public static bool LIMIT_SALE_GOODSEXCHANGE_EDIT
        {
            // Sale exchanges form a third sale-side triple, separate from both sale bills and sale
            // returns.
            get { return GetValue(OperatorLimit.LIMIT_SALE_GOODSEXCHANGE_EDIT); }
        }

        /// <summary>
        ///销售模块--销售换货--删除

        ///备注：

        /// </summary>
        public static bool LIMIT_SALE_GOODSEXCHANGE_DEL
        {
            // This is the sale exchange delete flag.
            get { return GetValue(OperatorLimit.LIMIT_SALE_GOODSEXCHANGE_DEL); }
        }

        /// <summary>
        ///销售模块--销售换货--查询

        ///备注：

        /// </summary>
        public static bool LIMIT_SALE_GOODSEXCHANGE_QUERY
        {
            // This is the sale exchange query flag.
            get { return GetValue(OperatorLimit.LIMIT_SALE_GOODSEXCHANGE_QUERY); }
        }

        /// <summary>
        ///赠品模块--赠品出库单--编辑

        ///备注：

        /// </summary>
        public static bool LIMIT_GIVE_EDIT
        {
            // This triple covers outgoing gift bills. The incoming gift triple further down
            // (LIMIT_GIVEME_*) reads different members.
            get { return GetValue(OperatorLimit.LIMIT_GIVE_EDIT); }
        }

        /// <summary>
        ///赠品模块--赠品出库单--删除

        ///备注：

        /// </summary>
        public static bool LIMIT_GIVE_DEL
        {
            // This is the delete flag for outgoing gift bills.
            get { return GetValue(OperatorLimit.LIMIT_GIVE_DEL); }
        }

        /// <summary>
        ///赠品模块--赠品出库单--查询

        ///备注：

        /// </summary>
        public static bool LIMIT_GIVE_QUERY
        {
            // This is the query flag for outgoing gift bills.
            get { return GetValue(OperatorLimit.LIMIT_GIVE_QUERY); }
        }

        /// <summary>
        ///代销模块--代销发货--编辑

        ///备注：

        /// </summary>
        public static bool LIMIT_COMMISSION_SALE_SEND_EDIT
        {
            // The consignment sale triples (send, return, price change, settlement) each read
            // COMMISSION_SALE members. The COMMISSION_BUY triples below read different members
            // even where the summary text is identical.
            get { return GetValue(OperatorLimit.LIMIT_COMMISSION_SALE_SEND_EDIT); }
        }

        /// <summary>
        ///代销模块--代销发货--删除

        ///备注：

        /// </summary>
        public static bool LIMIT_COMMISSION_SALE_SEND_DEL
        {
            // This is the consignment send delete flag.
            get { return GetValue(OperatorLimit.LIMIT_COMMISSION_SALE_SEND_DEL); }
        }

        /// <summary>
        ///代销模块--代销发货--查询

        ///备注：

        /// </summary>
        public static bool LIMIT_COMMISSION_SALE_SEND_QUERY
        {
            // This is the consignment send query flag.
            get { return GetValue(OperatorLimit.LIMIT_COMMISSION_SALE_SEND_QUERY); }
        }

        /// <summary>
        ///代销模块--代销退货--编辑

        ///备注：

        /// </summary>
        public static bool LIMIT_COMMISSION_SALE_BACK_EDIT
        {
            // This summary matches LIMIT_COMMISSION_BUY_BACK_EDIT word for word, but the two read
            // different OperatorLimit members. The property name, not the summary, decides which
            // permission is checked.
            get { return GetValue(OperatorLimit.LIMIT_COMMISSION_SALE_BACK_EDIT); }
        }

        /// <summary>
        ///代销模块--代销退货--删除

        ///备注：

        /// </summary>
        public static bool LIMIT_COMMISSION_SALE_BACK_DEL
        {
            // This is the sale-side consignment return delete flag, distinct from its
            // COMMISSION_BUY counterpart.
            get { return GetValue(OperatorLimit.LIMIT_COMMISSION_SALE_BACK_DEL); }
        }

        /// <summary>
        ///代销模块--代销退货--查询

        ///备注：

        /// </summary>
        public static bool LIMIT_COMMISSION_SALE_BACK_QUERY
        {
            // This is the sale-side consignment return query flag.
            get { return GetValue(OperatorLimit.LIMIT_COMMISSION_SALE_BACK_QUERY); }
        }

        /// <summary>
        ///代销模块--代销价格变更--编辑

        ///备注：

        /// </summary>
        public static bool LIMIT_COMMISSION_SALE_CHANGE_PRICE_EDIT
        {
            // Consignment price change on the sale side is granted separately from the
            // purchase-side flag of the same description below.
            get { return GetValue(OperatorLimit.LIMIT_COMMISSION_SALE_CHANGE_PRICE_EDIT); }
        }

        /// <summary>
        ///代销模块--代销价格变更--删除

        ///备注：

        /// </summary>
        public static bool LIMIT_COMMISSION_SALE_CHANGE_PRICE_DEL
        {
            // This is the sale-side consignment price change delete flag.
            get { return GetValue(OperatorLimit.LIMIT_COMMISSION_SALE_CHANGE_PRICE_DEL); }
        }

        /// <summary>
        ///代销模块--代销价格变更--查询

        ///备注：

        /// </summary>
        public static bool LIMIT_COMMISSION_SALE_CHANGE_PRICE_QUERY
        {
            // This is the sale-side consignment price change query flag.
            get { return GetValue(OperatorLimit.LIMIT_COMMISSION_SALE_CHANGE_PRICE_QUERY); }
        }

        /// <summary>
        ///代销模块--代销结算--编辑

        ///备注：

        /// </summary>
        public static bool LIMIT_COMMISSION_SALE_GATHERING_EDIT
        {
            // This is the sale-side consignment settlement triple; the purchase-side settlement
            // triple reads separate members.
            get { return GetValue(OperatorLimit.LIMIT_COMMISSION_SALE_GATHERING_EDIT); }
        }

        /// <summary>
        ///代销模块--代销结算--删除

        ///备注：

        /// </summary>
        public static bool LIMIT_COMMISSION_SALE_GATHERING_DEL
        {
            // This is the sale-side consignment settlement delete flag.
            get { return GetValue(OperatorLimit.LIMIT_COMMISSION_SALE_GATHERING_DEL); }
        }

        /// <summary>
        ///代销模块--代销结算--查询

        ///备注：

        /// </summary>
        public static bool LIMIT_COMMISSION_SALE_GATHERING_QUERY
        {
            // This is the sale-side consignment settlement query flag.
            get { return GetValue(OperatorLimit.LIMIT_COMMISSION_SALE_GATHERING_QUERY); }
        }

        /// <summary>
        ///自定义报表-配置-查询

        ///备注：

        /// </summary>
        public static bool LIMIT_DIYPEIZHI_QUERY
        {
            // This is the only custom report configuration flag in this block, covering query; it
            // stands alone rather than in a triple.
            get { return GetValue(OperatorLimit.LIMIT_DIYPEIZHI_QUERY); }
        }

        /// <summary>
        ///零售模块--零售退单--编辑

        ///备注：

        /// </summary>
        public static bool LIMIT_RETAILSALEBACK_EDIT
        {
            // Retail return bills have their own triple, separate from the retail bill triple
            // above, so permission on one does not carry to the other.
            get { return GetValue(OperatorLimit.LIMIT_RETAILSALEBACK_EDIT); }
        }

        /// <summary>
        ///零售模块--零售退单--删除

        ///备注：

        /// </summary>
        public static bool LIMIT_RETAILSALEBACK_DEL
        {
            // This is the retail return delete flag.
            get { return GetValue(OperatorLimit.LIMIT_RETAILSALEBACK_DEL); }
        }

        /// <summary>
        ///零售模块--零售退单--查询

        ///备注：

        /// </summary>
        public static bool LIMIT_RETAILSALEBACK_QUERY
        {
            // This is the retail return query flag.
            get { return GetValue(OperatorLimit.LIMIT_RETAILSALEBACK_QUERY); }
        }

        /// <summary>
        ///采购申请单--采购申请单-编辑

        ///备注：

        /// </summary>
        public static bool LIMIT_BUYREQUESTBILL_EDIT
        {
            // The purchase request edit and query getters spell their names differently (no
            // underscore in one, an underscore in the other). Each still mirrors its OperatorLimit
            // member exactly, so callers must use the spelling as it stands.
            get { return GetValue(OperatorLimit.LIMIT_BUYREQUESTBILL_EDIT); }
        }

        /// <summary>
        ///采购申请单--采购申请单-查询

        ///备注：

        /// </summary>
        public static bool LIMIT_BUYREQUEST_BILL_QUERY
        {
            // This is the purchase request query flag, spelled with an underscore before BILL to
            // match its OperatorLimit member.
            get { return GetValue(OperatorLimit.LIMIT_BUYREQUEST_BILL_QUERY); }
        }

        /// <summary>
        ///询价单--询价单-编辑

        ///备注：

        /// </summary>
        public static bool LIMIT_PRICEQUERY_BILL_EDIT
        {
            // Inquiry bill edit and query follow the same pairing. The query getter's name drops
            // the underscore that the edit getter has, again matching the member it reads.
            get { return GetValue(OperatorLimit.LIMIT_PRICEQUERY_BILL_EDIT); }
        }

        /// <summary>
        ///询价单--询价单-查询

        ///备注：

        /// </summary>
        public static bool LIMIT_PRICEQUERYBILL_QUERY
        {
            // This is the inquiry bill query flag.
            get { return GetValue(OperatorLimit.LIMIT_PRICEQUERYBILL_QUERY); }
        }

        /// <summary>
        ///采购订单--采购订单-编辑

        ///备注：

        /// </summary>
        public static bool LIMIT_BUYORDER_EDIT
        {
            // The purchase order has an edit flag and a query flag, read independently.
            get { return GetValue(OperatorLimit.LIMIT_BUYORDER_EDIT); }
        }

        /// <summary>
        ///采购订单--采购订单-查询

        ///备注：

        /// </summary>
        public static bool LIMIT_BUYORDER_QUERY
        {
            // This is the purchase order query flag.
            get { return GetValue(OperatorLimit.LIMIT_BUYORDER_QUERY); }
        }

        /// <summary>
        ///采购模块--采购开单--编辑

        ///备注：

        /// </summary>
        public static bool LIMIT_BUY_VCHTYPE_EDIT
        {
            // This triple covers purchase bills. These flags are separate from the purchase order
            // pair above, so editing orders does not allow editing bills.
            get { return GetValue(OperatorLimit.LIMIT_BUY_VCHTYPE_EDIT); }
        }

        /// <summary>
        ///采购模块--采购开单--删除

        ///备注：

        /// </summary>
        public static bool LIMIT_BUY_VCHTYPE_DEL
        {
            // This is the purchase bill delete flag.
            get { return GetValue(OperatorLimit.LIMIT_BUY_VCHTYPE_DEL); }
        }

        /// <summary>
        ///采购模块--采购开单--查询

        ///备注：

        /// </summary>
        public static bool LIMIT_BUY_VCHTYPE_QUERY
        {
            // This is the purchase bill query flag.
            get { return GetValue(OperatorLimit.LIMIT_BUY_VCHTYPE_QUERY); }
        }

        /// <summary>
        ///采购模块--采购退货--编辑

        ///备注：

        /// </summary>
        public static bool LIMIT_BUY_BACK_EDIT
        {
            // This triple covers purchase returns, independent of both purchase bills and sale
            // returns.
            get { return GetValue(OperatorLimit.LIMIT_BUY_BACK_EDIT); }
        }

        /// <summary>
        ///采购模块--采购退货--删除

        ///备注：

        /// </summary>
        public static bool LIMIT_BUY_BACK_DEL
        {
            // This is the purchase return delete flag.
            get { return GetValue(OperatorLimit.LIMIT_BUY_BACK_DEL); }
        }

        /// <summary>
        ///采购模块--采购退货--查询

        ///备注：

        /// </summary>
        public static bool LIMIT_BUY_BACK_QUERY
        {
            // This is the purchase return query flag.
            get { return GetValue(OperatorLimit.LIMIT_BUY_BACK_QUERY); }
        }

        /// <summary>
        ///采购模块--采购换货--编辑

        ///备注：

        /// </summary>
        public static bool LIMIT_BUY_GOODSEXCHANGE_EDIT
        {
            // This triple covers purchase exchanges.
            get { return GetValue(OperatorLimit.LIMIT_BUY_GOODSEXCHANGE_EDIT); }
        }

        /// <summary>
        ///采购模块--采购换货--删除

        ///备注：

        /// </summary>
        public static bool LIMIT_BUY_GOODSEXCHANGE_DEL
        {
            // This is the purchase exchange delete flag.
            get { return GetValue(OperatorLimit.LIMIT_BUY_GOODSEXCHANGE_DEL); }
        }

        /// <summary>
        ///采购模块--采购换货--查询

        ///备注：

        /// </summary>
        public static bool LIMIT_BUY_GOODSEXCHANGE_QUERY
        {
            // This is the purchase exchange query flag.
            get { return GetValue(OperatorLimit.LIMIT_BUY_GOODSEXCHANGE_QUERY); }
        }

        /// <summary>
        ///赠品模块--赠品入库单--编辑

        ///备注：

        /// </summary>
        public static bool LIMIT_GIVEME_EDIT
        {
            // This triple covers incoming gift bills, separate from the outgoing LIMIT_GIVE_*
            // triple above.
            get { return GetValue(OperatorLimit.LIMIT_GIVEME_EDIT); }
        }

        /// <summary>
        ///赠品模块--赠品入库单--删除

        ///备注：

        /// </summary>
        public static bool LIMIT_GIVEME_DEL
        {
            // This is the incoming gift delete flag.
            get { return GetValue(OperatorLimit.LIMIT_GIVEME_DEL); }
        }

        /// <summary>
        ///赠品模块--赠品入库单--查询

        ///备注：

        /// </summary>
        public static bool LIMIT_GIVEME_QUERY
        {
            // This is the incoming gift query flag.
            get { return GetValue(OperatorLimit.LIMIT_GIVEME_QUERY); }
        }

        /// <summary>
        ///代销模块--代销退货--编辑

        ///备注：

        /// </summary>
        public static bool LIMIT_COMMISSION_BUY_BACK_EDIT
        {
            // This is the purchase-side consignment return flag. It carries the same summary as
            // LIMIT_COMMISSION_SALE_BACK_EDIT but reads
            // OperatorLimit.LIMIT_COMMISSION_BUY_BACK_EDIT, so the two sides can be granted
            // differently.
            get { return GetValue(OperatorLimit.LIMIT_COMMISSION_BUY_BACK_EDIT); }
        }

        /// <summary>
        ///代销模块--代销退货--删除

        ///备注：

        /// </summary>
        public static bool LIMIT_COMMISSION_BUY_BACK_DEL
        {
            // This is the purchase-side consignment return delete flag.
            get { return GetValue(OperatorLimit.LIMIT_COMMISSION_BUY_BACK_DEL); }
        }

        /// <summary>
        ///代销模块--代销退货--查询

        ///备注：

        /// </summary>
        public static bool LIMIT_COMMISSION_BUY_BACK_QUERY
        {
            // This is the purchase-side consignment return query flag.
            get { return GetValue(OperatorLimit.LIMIT_COMMISSION_BUY_BACK_QUERY); }
        }

        /// <summary>
        ///代销模块--代销价格变更--编辑

        ///备注：

        /// </summary>
        public static bool LIMIT_COMMISSION_BUY_CHANGE_PRICE_EDIT
        {
            // This is the purchase-side consignment price change triple, independent of the
            // sale-side one despite matching summaries.
            get { return GetValue(OperatorLimit.LIMIT_COMMISSION_BUY_CHANGE_PRICE_EDIT); }
        }

        /// <summary>
        ///代销模块--代销价格变更--删除

        ///备注：

        /// </summary>
        public static bool LIMIT_COMMISSION_BUY_CHANGE_PRICE_DEL
        {
            // This is the purchase-side consignment price change delete flag.
            get { return GetValue(OperatorLimit.LIMIT_COMMISSION_BUY_CHANGE_PRICE_DEL); }
        }

        /// <summary>
        ///代销模块--代销价格变更--查询

        ///备注：

        /// </summary>
        public static bool LIMIT_COMMISSION_BUY_CHANGE_PRICE_QUERY
        {
            // This is the purchase-side consignment price change query flag.
            get { return GetValue(OperatorLimit.LIMIT_COMMISSION_BUY_CHANGE_PRICE_QUERY); }
        }

        /// <summary>
        ///代销模块--代销结算--编辑

        ///备注：

        /// </summary>
        public static bool LIMIT_COMMISSION_BUY_GATHERING_EDIT
        {
            // This is the purchase-side consignment settlement triple.
            get { return GetValue(OperatorLimit.LIMIT_COMMISSION_BUY_GATHERING_EDIT); }
        }

        /// <summary>
        ///代销模块--代销结算--删除

        ///备注：

        /// </summary>
        public static bool LIMIT_COMMISSION_BUY_GATHERING_DEL
        {
            // This is the purchase-side consignment settlement delete flag.
            get { return GetValue(OperatorLimit.LIMIT_COMMISSION_BUY_GATHERING_DEL); }
        }

        /// <summary>
        ///代销模块--代销结算--查询

        ///备注：

        /// </summary>
        public static bool LIMIT_COMMISSION_BUY_GATHERING_QUERY
        {
            // This is the purchase-side consignment settlement query flag.
            get { return GetValue(OperatorLimit.LIMIT_COMMISSION_BUY_GATHERING_QUERY); }
        }

        /// <summary>
        ///调价单--调价单-编辑

        ///备注：

        /// </summary>
        public static bool LIMIT_ALLOT_EDIT
        {
            // The summary describes a price adjustment bill, while the name reads ALLOT. The
            // getter is bound to OperatorLimit.LIMIT_ALLOT_EDIT, and that member alone decides the
            // result.
            get { return GetValue(OperatorLimit.LIMIT_ALLOT_EDIT); }
        }

        /// <summary>
        ///调价单--调价单-删除

        ///备注：

        /// </summary>
        public static bool LIMIT_ALLOT_DEL
        {
            // This is the delete flag of the same triple, bound to LIMIT_ALLOT_DEL.
            get { return GetValue(OperatorLimit.LIMIT_ALLOT_DEL); }
        }

        /// <summary>
        ///调价单--调价单-查询

        ///备注：

        /// </summary>
        public static bool LIMIT_ALLOTBILL_QUERY
        {
            // The query member of this triple is named LIMIT_ALLOTBILL_QUERY rather than following
            // the EDIT and DEL spelling. Callers must use the name as written.
            get { return GetValue(OperatorLimit.LIMIT_ALLOTBILL_QUERY); }
        }

        /// <summary>
        ///调价与库存调整--成本调价单-编辑

        ///备注：

        /// </summary>
        public static bool LIMIT_PRICE_ALLOT_EDIT
        {
            // The cost price adjustment triple reads LIMIT_PRICE_ALLOT_* members, separate from
            // the LIMIT_ALLOT_* triple above.
            get { return GetValue(OperatorLimit.LIMIT_PRICE_ALLOT_EDIT); }
        }

        /// <summary>
        ///调价与库存调整--成本调价单-删除

        ///备注：

        /// </summary>
        public static bool LIMIT_PRICE_ALLOT_DEL
        {
            // This is the cost price adjustment delete flag.
            get { return GetValue(OperatorLimit.LIMIT_PRICE_ALLOT_DEL); }
        }

        /// <summary>
        ///调价与库存调整--成本调价单-查询

        ///备注：

        /// </summary>
        public static bool LIMIT_PRICE_ALLOT_QUERY
        {
            // This is the cost price adjustment query flag.
            get { return GetValue(OperatorLimit.LIMIT_PRICE_ALLOT_QUERY); }
        }

        /// <summary>
        ///调价与库存调整--调拨出库单-编辑

        ///备注：

        /// </summary>
        public static bool LIMIT_STYPE_ALLOTOUT_EDIT
        {
            // Transfer-out and transfer-in (the two triples that start here) are granted
            // separately, so an operator may, for example, edit outgoing transfers but not
            // incoming ones.
            get { return GetValue(OperatorLimit.LIMIT_STYPE_ALLOTOUT_EDIT); }
        }

        /// <summary>
        ///调价与库存调整--调拨出库单-删除

        ///备注：

        /// </summary>
        public static bool LIMIT_STYPE_ALLOTOUT_DEL
        {
            // This is the transfer-out delete flag.
            get { return GetValue(OperatorLimit.LIMIT_STYPE_ALLOTOUT_DEL); }
        }

        /// <summary>
        ///调价与库存调整--调拨出库单-查询

        ///备注：

        /// </summary>
        public static bool LIMIT_STYPE_ALLOTOUT_QUERY
        {
            // This is the transfer-out query flag.
            get { return GetValue(OperatorLimit.LIMIT_STYPE_ALLOTOUT_QUERY); }
        }

        /// <summary>
        ///调价与库存调整--调拨入库单-编辑

        ///备注：

        /// </summary>
        public static bool LIMIT_STYPE_ALLOTIN_EDIT
        {
            // This starts the transfer-in triple, independent of transfer-out.
            get { return GetValue(OperatorLimit.LIMIT_STYPE_ALLOTIN_EDIT); }
        }

        /// <summary>
        ///调价与库存调整--调拨入库单-删除

        ///备注：

        /// </summary>
        public static bool LIMIT_STYPE_ALLOTIN_DEL
        {
            // This is the transfer-in delete flag.
            get { return GetValue(OperatorLimit.LIMIT_STYPE_ALLOTIN_DEL); }
        }

        /// <summary>
        ///调价与库存调整--调拨入库单-查询

        ///备注：

        /// </summary>
        public static bool LIMIT_STYPE_ALLOTIN_QUERY
        {
            // This is the transfer-in query flag.
            get { return GetValue(OperatorLimit.LIMIT_STYPE_ALLOTIN_QUERY); }
        }

        /// <summary>
        ///出借归还-出借-编辑

        ///备注：

        /// </summary>
        public static bool LIMIT_LOSE_EDIT
        {
            // The lending and returning group has six triples: LOSE, GET, LEND, BORROW, LENDBACK
            // and BORROWBACK. Each triple reads its own members regardless of how similar the
            // summaries are.
            get { return GetValue(OperatorLimit.LIMIT_LOSE_EDIT); }
        }

        /// <summary>
        ///出借归还-出借-删除

        ///备注：

        /// </summary>
        public static bool LIMIT_LOSE_DEL
        {
            // This is the delete flag of the LOSE triple.
            get { return GetValue(OperatorLimit.LIMIT_LOSE_DEL); }
        }

        /// <summary>
        ///出借归还-出借-查询

        ///备注：

        /// </summary>
        public static bool LIMIT_LOSE_QUERY
        {
            // This is the query flag of the LOSE triple.
            get { return GetValue(OperatorLimit.LIMIT_LOSE_QUERY); }
        }

        /// <summary>
        ///出借归还-代销领进-编辑

        ///备注：

        /// </summary>
        public static bool LIMIT_GET_EDIT
        {
            // This starts the GET triple, independent of LOSE.
            get { return GetValue(OperatorLimit.LIMIT_GET_EDIT); }
        }

        /// <summary>
        ///出借归还-代销领进-删除

        ///备注：

        /// </summary>
        public static bool LIMIT_GET_DEL
        {
            // This is the delete flag of the GET triple.
            get { return GetValue(OperatorLimit.LIMIT_GET_DEL); }
        }

        /// <summary>
        ///出借归还-代销领进-查询

        ///备注：

        /// </summary>
        public static bool LIMIT_GET_QUERY
        {
            // This is the query flag of the GET triple.
            get { return GetValue(OperatorLimit.LIMIT_GET_QUERY); }
        }

        /// <summary>
        ///出借归还-出租-编辑

        ///备注：

        /// </summary>
        public static bool LIMIT_LEND_EDIT
        {
            // This starts the LEND triple.
            get { return GetValue(OperatorLimit.LIMIT_LEND_EDIT); }
        }

        /// <summary>
        ///出借归还-出租-删除

        ///备注：

        /// </summary>
        public static bool LIMIT_LEND_DEL
        {
            // This is the delete flag of the LEND triple.
            get { return GetValue(OperatorLimit.LIMIT_LEND_DEL); }
        }

        /// <summary>
        ///出借归还-出租-查询

        ///备注：

        /// </summary>
        public static bool LIMIT_LEND_QUERY
        {
            // This is the query flag of the LEND triple.
            get { return GetValue(OperatorLimit.LIMIT_LEND_QUERY); }
        }

        /// <summary>
        ///出借归还-租赁领进-编辑

        ///备注：

        /// </summary>
        public static bool LIMIT_BORROW_EDIT
        {
            // This starts the BORROW triple.
            get { return GetValue(OperatorLimit.LIMIT_BORROW_EDIT); }
        }

        /// <summary>
        ///出借归还-租赁领进-删除

        ///备注：

        /// </summary>
        public static bool LIMIT_BORROW_DEL
        {
            // This is the delete flag of the BORROW triple.
            get { return GetValue(OperatorLimit.LIMIT_BORROW_DEL); }
        }

        /// <summary>
        ///出借归还-租赁领进-查询

        ///备注：

        /// </summary>
        public static bool LIMIT_BORROW_QUERY
        {
            // This is the query flag of the BORROW triple.
            get { return GetValue(OperatorLimit.LIMIT_BORROW_QUERY); }
        }

        /// <summary>
        ///出借归还-借货单-编辑

        ///备注：

        /// </summary>
        public static bool LIMIT_LENDBACK_EDIT
        {
            // The LENDBACK and BORROWBACK triples carry identical summaries but read different
            // OperatorLimit members. A caller must pick by property name, because the summary does
            // not distinguish them.
            get { return GetValue(OperatorLimit.LIMIT_LENDBACK_EDIT); }
        }

        /// <summary>
        ///出借归还-借货单-删除

        ///备注：

        /// </summary>
        public static bool LIMIT_LENDBACK_DEL
        {
            // This is the LENDBACK delete flag.
            get { return GetValue(OperatorLimit.LIMIT_LENDBACK_DEL); }
        }

        /// <summary>
        ///出借归还-借货单-查询

        ///备注：

        /// </summary>
        public static bool LIMIT_LENDBACK_QUERY
        {
            // This is the LENDBACK query flag.
            get { return GetValue(OperatorLimit.LIMIT_LENDBACK_QUERY); }
        }

        /// <summary>
        ///出借归还-借货单-编辑

        ///备注：

        /// </summary>
        public static bool LIMIT_BORROWBACK_EDIT
        {
            // This starts the BORROWBACK triple, whose summary matches LENDBACK but whose members
            // differ.
            get { return GetValue(OperatorLimit.LIMIT_BORROWBACK_EDIT); }
        }

        /// <summary>
        ///出借归还-借货单-删除

        ///备注：

        /// </summary>
        public static bool LIMIT_BORROWBACK_DEL
        {
            // This is the BORROWBACK delete flag.
            get { return GetValue(OperatorLimit.LIMIT_BORROWBACK_DEL); }
        }

        /// <summary>
        ///出借归还-借货单-查询

        ///备注：

        /// </summary>
        public static bool LIMIT_BORROWBACK_QUERY
        {
            // This is the BORROWBACK query flag.
            get { return GetValue(OperatorLimit.LIMIT_BORROWBACK_QUERY); }
        }

        /// <summary>
        ///生产领退-领料-编辑

        ///备注：

        /// </summary>
        public static bool LIMIT_PRODUCT_EDIT
        {
            // This triple covers material issue for production.
            get { return GetValue(OperatorLimit.LIMIT_PRODUCT_EDIT); }
        }

        /// <summary>
        ///生产领退-领料-删除

        ///备注：

        /// </summary>
        public static bool LIMIT_PRODUCT_DEL
        {
            // This is the production issue delete flag.
            get { return GetValue(OperatorLimit.LIMIT_PRODUCT_DEL); }
        }

        /// <summary>
        ///生产领退-领料-查询

        ///备注：

        /// </summary>
        public static bool LIMIT_PRODUCT_QUERY
        {
            // This is the production issue query flag.
            get { return GetValue(OperatorLimit.LIMIT_PRODUCT_QUERY); }
        }

        /// <summary>
        ///其它出入库模块--组装拆卸单--编辑操作类型

        ///备注：

        /// </summary>
        public static bool LIMIT_SERIALEDIVILL_VCHTYPE_EDIT
        {
            // The assembly and disassembly triple uses the SERIALEDIVILL_VCHTYPE prefix for all
            // three names, matching its members.
            get { return GetValue(OperatorLimit.LIMIT_SERIALEDIVILL_VCHTYPE_EDIT); }
        }

        /// <summary>
        ///其它出入库模块--组装拆卸单--删除操作类型

        ///备注：

        /// </summary>
        public static bool LIMIT_SERIALEDIVILL_VCHTYPE_DEL
        {
            // This is the assembly and disassembly delete flag.
            get { return GetValue(OperatorLimit.LIMIT_SERIALEDIVILL_VCHTYPE_DEL); }
        }

        /// <summary>
        ///其它出入库模块--组装拆卸单--查询操作类型

        ///备注：

        /// </summary>
        public static bool LIMIT_SERIALEDIVILL_VCHTYPE_QUERY
        {
            // This is the assembly and disassembly query flag.
            get { return GetValue(OperatorLimit.LIMIT_SERIALEDIVILL_VCHTYPE_QUERY); }
        }

        /// <summary>
        ///其它出入库模块--其它入库单--编辑操作类型

        ///备注：

        /// </summary>
        public static bool LIMIT_OTHERINBILLL_VCHTYPE_EDIT
        {
            // In the other-inbound triple, edit and delete carry VCHTYPE in their names but query
            // does not. Each name still mirrors its member exactly.
            get { return GetValue(OperatorLimit.LIMIT_OTHERINBILLL_VCHTYPE_EDIT); }
        }

        /// <summary>
        ///其它出入库模块--其它入库单--删除操作类型

        ///备注：

        /// </summary>
        public static bool LIMIT_OTHERINBILLL_VCHTYPE_DEL
        {
            // This is the other-inbound delete flag.
            get { return GetValue(OperatorLimit.LIMIT_OTHERINBILLL_VCHTYPE_DEL); }
        }

        /// <summary>
        ///其它出入库模块--其它入库单--查询操作类型

        ///备注：

        /// </summary>
        public static bool LIMIT_OTHERINBILLL_QUERY
        {
            // This is the other-inbound query flag, named without VCHTYPE, unlike its two
            // partners.
            get { return GetValue(OperatorLimit.LIMIT_OTHERINBILLL_QUERY); }
        }

        /// <summary>
        ///其它出入库模块--其它出库单--编辑操作类型

        ///备注：

        /// </summary>
        public static bool LIMIT_OTHEROUTBILL_VCHTYPE_EDIT
        {
            // The other-outbound triple keeps VCHTYPE in all three names, unlike the inbound one
            // above.
            get { return GetValue(OperatorLimit.LIMIT_OTHEROUTBILL_VCHTYPE_EDIT); }
        }

        /// <summary>
        ///其它出入库模块--其它出库单--删除操作类型

        ///备注：

        /// </summary>
        public static bool LIMIT_OTHEROUTBILL_VCHTYPE_DEL
        {
            // This is the other-outbound delete flag.
            get { return GetValue(OperatorLimit.LIMIT_OTHEROUTBILL_VCHTYPE_DEL); }
        }

        /// <summary>
        ///其它出入库模块--其它出库单--查询操作类型

        ///备注：

        /// </summary>
        public static bool LIMIT_OTHEROUTBILL_VCHTYPE_QUERY
        {
            // This is the other-outbound query flag.
            get { return GetValue(OperatorLimit.LIMIT_OTHEROUTBILL_VCHTYPE_QUERY); }
        }

        /// <summary>
        ///维修模块--维修受理单-编辑 

        ///备注：

        /// </summary>
        public static bool LIMIT_WX_ENGAGE_BILL_EDIT
        {
            // The repair module triples that start here all use the WX prefix and each covers one
            // repair bill type. No WX getter reads another's member.
            get { return GetValue(OperatorLimit.LIMIT_WX_ENGAGE_BILL_EDIT); }
        }

        /// <summary>
        ///维修模块--维修受理单-删除 

        ///备注：

        /// </summary>
        public static bool LIMIT_WX_ENGAGE_BILL_DEL
        {
            // This is the repair intake delete flag.
            get { return GetValue(OperatorLimit.LIMIT_WX_ENGAGE_BILL_DEL); }
        }

        /// <summary>
        ///维修模块--维修受理单-查询 

        ///备注：

        /// </summary>
        public static bool LIMIT_WX_ENGAGE_BILL_QUERY
        {
            // This is the repair intake query flag.
            get { return GetValue(OperatorLimit.LIMIT_WX_ENGAGE_BILL_QUERY); }
        }

        /// <summary>
        ///维修模块--维修自用单-编辑 

        ///备注：

        /// </summary>
        public static bool LIMIT_WX_SELF_BILL_EDIT
        {
            // This starts the repair self-use triple.
            get { return GetValue(OperatorLimit.LIMIT_WX_SELF_BILL_EDIT); }
        }

        /// <summary>
        ///维修模块--维修自用单-删除 

        ///备注：

        /// </summary>
        public static bool LIMIT_WX_SELF_BILL_DEL
        {
            // This is the repair self-use delete flag.
            get { return GetValue(OperatorLimit.LIMIT_WX_SELF_BILL_DEL); }
        }

        /// <summary>
        ///维修模块--维修自用单-查询 

        ///备注：

        /// </summary>
        public static bool LIMIT_WX_SELF_BILL_QUERY
        {
            // This is the repair self-use query flag.
            get { return GetValue(OperatorLimit.LIMIT_WX_SELF_BILL_QUERY); }
        }

        /// <summary>
        ///维修模块--门店维修-取回单-编辑 

        ///备注：

        /// </summary>
        public static bool LIMIT_WX_GETBACK_BILL_EDIT
        {
            // This starts the store repair pickup triple.
            get { return GetValue(OperatorLimit.LIMIT_WX_GETBACK_BILL_EDIT); }
        }

        /// <summary>
        ///维修模块--门店维修-取回单-删除 

        ///备注：

        /// </summary>
        public static bool LIMIT_WX_GETBACK_BILL_DEL
        {
            // This is the store repair pickup delete flag.
            get { return GetValue(OperatorLimit.LIMIT_WX_GETBACK_BILL_DEL); }
        }

        /// <summary>
        ///维修模块--门店维修-取回单-查询 

        ///备注：

        /// </summary>
        public static bool LIMIT_WX_GETBACK_BILL_QUERY
        {
            // This is the store repair pickup query flag.
            get { return GetValue(OperatorLimit.LIMIT_WX_GETBACK_BILL_QUERY); }
        }

        /// <summary>
        ///维修模块--维修换机单-编辑 

        ///备注：

        /// </summary>
        public static bool LIMIT_WX_REPLACE_BILL_EDIT
        {
            // This starts the repair replacement triple.
            get { return GetValue(OperatorLimit.LIMIT_WX_REPLACE_BILL_EDIT); }
        }

        /// <summary>
        ///维修模块--维修换机单-删除 

        ///备注：

        /// </summary>
        public static bool LIMIT_WX_REPLACE_BILL_DEL
        {
            // This is the repair replacement delete flag.
            get { return GetValue(OperatorLimit.LIMIT_WX_REPLACE_BILL_DEL); }
        }

        /// <summary>
        ///维修模块--维修换机单-查询 

        ///备注：

        /// </summary>
        public static bool LIMIT_WX_REPLACE_BILL_QUERY
        {
            // This is the repair replacement query flag.
            get { return GetValue(OperatorLimit.LIMIT_WX_REPLACE_BILL_QUERY); }
        }

        /// <summary>
        ///维修模块--外修发货-维修发货单-编辑 

        ///备注：

        /// </summary>
        public static bool LIMIT_WX_SEND_BILL_EDIT
        {
            // External repair shipping has three triples: send, send-back and recall. Each is
            // granted on its own.
            get { return GetValue(OperatorLimit.LIMIT_WX_SEND_BILL_EDIT); }
        }

        /// <summary>
        ///维修模块--外修发货-维修发货单-删除 

        ///备注：

        /// </summary>
        public static bool LIMIT_WX_SEND_BILL_DEL
        {
            // This is the repair send delete flag.
            get { return GetValue(OperatorLimit.LIMIT_WX_SEND_BILL_DEL); }
        }

        /// <summary>
        ///维修模块--外修发货-维修发货单-查询 

        ///备注：

        /// </summary>
        public static bool LIMIT_WX_SEND_BILL_QUERY
        {
            // This is the repair send query flag.
            get { return GetValue(OperatorLimit.LIMIT_WX_SEND_BILL_QUERY); }
        }

        /// <summary>
        ///维修模块--外修发货-维修发货退单-编辑 

        ///备注：

        /// </summary>
        public static bool LIMIT_WX_SENDBACK_BILL_EDIT
        {
            // This starts the repair send-back triple, separate from the send triple.
            get { return GetValue(OperatorLimit.LIMIT_WX_SENDBACK_BILL_EDIT); }
        }

        /// <summary>
        ///维修模块--外修发货-维修发货退单-删除 

        ///备注：

        /// </summary>
        public static bool LIMIT_WX_SENDBACK_BILL_DEL
        {
            // This is the repair send-back delete flag.
            get { return GetValue(OperatorLimit.LIMIT_WX_SENDBACK_BILL_DEL); }
        }

        /// <summary>
        ///维修模块--外修发货-维修发货退单-查询 

        ///备注：

        /// </summary>
        public static bool LIMIT_WX_SENDBACK_BILL_QUERY
        {
            // This is the repair send-back query flag.
            get { return GetValue(OperatorLimit.LIMIT_WX_SENDBACK_BILL_QUERY); }
        }

        /// <summary>
        ///维修模块--外修发货-维修召回单-编辑 

        ///备注：

        /// </summary>
        public static bool LIMIT_WX_CALL_BILL_EDIT
        {
            // This starts the repair recall triple.
            get { return GetValue(OperatorLimit.LIMIT_WX_CALL_BILL_EDIT); }
        }

        /// <summary>
        ///维修模块--外修发货-维修召回单-删除 

        ///备注：

        /// </summary>
        public static bool LIMIT_WX_CALL_BILL_DEL
        {
            // This is the repair recall delete flag.
            get { return GetValue(OperatorLimit.LIMIT_WX_CALL_BILL_DEL); }
        }

        /// <summary>
        ///维修模块--外修发货-维修召回单-查询 

        ///备注：

        /// </summary>
        public static bool LIMIT_WX_CALL_BILL_QUERY
        {
            // This is the repair recall query flag.
            get { return GetValue(OperatorLimit.LIMIT_WX_CALL_BILL_QUERY); }
        }

        /// <summary>
        ///维修模块--外修发货转门店维修-维修转移单-编辑 

        ///备注：

        /// </summary>
        public static bool LIMIT_WX_GOTO_BILL_EDIT
        {
            // This starts the repair transfer triple, used when external repair moves to store
            // repair.
            get { return GetValue(OperatorLimit.LIMIT_WX_GOTO_BILL_EDIT); }
        }

        /// <summary>
        ///维修模块--外修发货转门店维修-维修转移单-删除 

        ///备注：

        /// </summary>
        public static bool LIMIT_WX_GOTO_BILL_DEL
        {
            // This is the repair transfer delete flag.
            get { return GetValue(OperatorLimit.LIMIT_WX_GOTO_BILL_DEL); }
        }

        /// <summary>
        ///维修模块--外修发货转门店维修-维修转移单-查询 

        ///备注：

        /// </summary>
        public static bool LIMIT_WX_GOTO_BILL_QUERY
        {
            // This is the repair transfer query flag.
            get { return GetValue(OperatorLimit.LIMIT_WX_GOTO_BILL_QUERY); }
        }

        /// <summary>
        ///维修模块--维修配件库存--维修入库单-编辑 

        ///备注：

        /// </summary>
        public static bool LIMIT_WX_IN_BILL_EDIT
        {
            // Repair parts stock has four triples: in, out, move and HUIFANG. Each reads its own
            // members.
            get { return GetValue(OperatorLimit.LIMIT_WX_IN_BILL_EDIT); }
        }

        /// <summary>
        ///维修模块--维修配件库存--维修入库单-删除 

        ///备注：

        /// </summary>
        public static bool LIMIT_WX_IN_BILL_DEL
        {
            // This is the repair parts inbound delete flag.
            get { return GetValue(OperatorLimit.LIMIT_WX_IN_BILL_DEL); }
        }

        /// <summary>
        ///维修模块--维修配件库存--维修入库单-查询 

        ///备注：

        /// </summary>
        public static bool LIMIT_WX_IN_BILL_QUERY
        {
            // This is the repair parts inbound query flag.
            get { return GetValue(OperatorLimit.LIMIT_WX_IN_BILL_QUERY); }
        }

        /// <summary>
        ///维修模块--维修配件库存--维修出库单-编辑 

        ///备注：

        /// </summary>
        public static bool LIMIT_WX_OUT_BILL_EDIT
        {
            // This starts the repair parts outbound triple.
            get { return GetValue(OperatorLimit.LIMIT_WX_OUT_BILL_EDIT); }
        }

        /// <summary>
        ///维修模块--维修配件库存--维修出库单-删除 

        ///备注：

        /// </summary>
        public static bool LIMIT_WX_OUT_BILL_DEL
        {
            // This is the repair parts outbound delete flag.
            get { return GetValue(OperatorLimit.LIMIT_WX_OUT_BILL_DEL); }
        }

        /// <summary>
        ///维修模块--维修配件库存--维修出库单-查询 

        ///备注：

        /// </summary>
        public static bool LIMIT_WX_OUT_BILL_QUERY
        {
            // This is the repair parts outbound query flag.
            get { return GetValue(OperatorLimit.LIMIT_WX_OUT_BILL_QUERY); }
        }

        /// <summary>
        ///维修模块--维修配件库存--库存调拨单-编辑 

        ///备注：

        /// </summary>
        public static bool LIMIT_WX_MOVE_BILL_EDIT
        {
            // This starts the repair parts stock move triple.
            get { return GetValue(OperatorLimit.LIMIT_WX_MOVE_BILL_EDIT); }
        }

        /// <summary>
        ///维修模块--维修配件库存--库存调拨单-删除 

        ///备注：

        /// </summary>
        public static bool LIMIT_WX_MOVE_BILL_DEL
        {
            // This is the repair parts stock move delete flag.
            get { return GetValue(OperatorLimit.LIMIT_WX_MOVE_BILL_DEL); }
        }

        /// <summary>
        ///维修模块--维修配件库存--库存调拨单-查询 

        ///备注：

        /// </summary>
        public static bool LIMIT_WX_MOVE_BILL_QUERY
        {
            // This is the repair parts stock move query flag.
            get { return GetValue(OperatorLimit.LIMIT_WX_MOVE_BILL_QUERY); }
        }

        /// <summary>
        ///维修模块--维修配件库存--维修回放单-编辑 

        ///备注：

        /// </summary>
        public static bool LIMIT_WX_HUIFANG_BILL_EDIT
        {
            // This starts the HUIFANG triple; the name is used as it stands.
            get { return GetValue(OperatorLimit.LIMIT_WX_HUIFANG_BILL_EDIT); }
        }

        /// <summary>
        ///维修模块--维修配件库存--维修回放单-删除 

        ///备注：

        /// </summary>
        public static bool LIMIT_WX_HUIFANG_BILL_DEL
        {
            // This is the HUIFANG delete flag.
            get { return GetValue(OperatorLimit.LIMIT_WX_HUIFANG_BILL_DEL); }
        }

        /// <summary>
        ///维修模块--维修配件库存--维修回放单-查询 

        ///备注：

        /// </summary>
        public static bool LIMIT_WX_HUIFANG_BILL_QUERY
        {
            // This is the HUIFANG query flag.
            get { return GetValue(OperatorLimit.LIMIT_WX_HUIFANG_BILL_QUERY); }
        }

        /// <summary>
        ///促销管理--快频--发票管理-编辑 

        ///备注：

        /// </summary>
        public static bool LIMIT_QP_INVOICE_SALEBILL_EDIT
        {
            // This triple is written in edit, query, delete order, unlike the edit, delete, query
            // order above. Order of declaration has no effect, since each getter is independent.
            get { return GetValue(OperatorLimit.LIMIT_QP_INVOICE_SALEBILL_EDIT); }
        }

        /// <summary>
        ///促销管理--快频--发票管理-查询 

        ///备注：

        /// </summary>
        public static bool LIMIT_QP_INVOICE_SALEBILL_QUERY
        {
            // This is the invoice management query flag.
            get { return GetValue(OperatorLimit.LIMIT_QP_INVOICE_SALEBILL_QUERY); }
        }

        /// <summary>
        ///促销管理--快频--发票管理-删除 

        ///备注：

        /// </summary>
        public static bool LIMIT_QP_INVOICE_SALEBILL_DEL
        {
            // This is the invoice management delete flag.
            get { return GetValue(OperatorLimit.LIMIT_QP_INVOICE_SALEBILL_DEL); }
        }

        /// <summary>
        ///收支/结款-增加科目-编辑 

        ///备注：

        /// </summary>
        public static bool LIMIT_GATHERING_ADD_EDIT
        {
            // The receipts and payments section keeps the edit, query, delete order. Each getter
            // reads only its own member.
            get { return GetValue(OperatorLimit.LIMIT_GATHERING_ADD_EDIT); }
        }

        /// <summary>
        ///收支/结款-增加科目-查询 

        ///备注：

        /// </summary>
        public static bool LIMIT_GATHERING_ADD_QUERY
        {
            // This is the query flag for adding accounts.
            get { return GetValue(OperatorLimit.LIMIT_GATHERING_ADD_QUERY); }
        }

        /// <summary>
        ///收支/结款-增加科目-删除 

        ///备注：

        /// </summary>
        public static bool LIMIT_GATHERING_ADD_DEL
        {
            // This is the delete flag for adding accounts.
            get { return GetValue(OperatorLimit.LIMIT_GATHERING_ADD_DEL); }
        }

        /// <summary>
        ///收支/结款-收款单-编辑 

        ///备注：

        /// </summary>
        public static bool LIMIT_GATHERING_REDUCE_EDIT
        {
            // The REDUCE triple is a receipt bill per its summary; the name is used as it stands
            // and is bound to LIMIT_GATHERING_REDUCE_EDIT.
            get { return GetValue(OperatorLimit.LIMIT_GATHERING_REDUCE_EDIT); }
        }

        /// <summary>
        ///收支/结款-收款单-查询 

        ///备注：

        /// </summary>
        public static bool LIMIT_GATHERING_REDUCE_QUERY
        {
            // This is the receipt bill query flag.
            get { return GetValue(OperatorLimit.LIMIT_GATHERING_REDUCE_QUERY); }
        }

        /// <summary>
        ///收支/结款-收款单-删除 

        ///备注：

        /// </summary>
        public static bool LIMIT_GATHERING_REDUCE_DEL
        {
            // This is the receipt bill delete flag.
            get { return GetValue(OperatorLimit.LIMIT_GATHERING_REDUCE_DEL); }
        }

        /// <summary>
        ///收支/结款-支出增加单-编辑 

        ///备注：

        /// </summary>
        public static bool LIMIT_PAY_ADD_EDIT
        {
            // This starts the expense-add triple, separate from the receipt side.
            get { return GetValue(OperatorLimit.LIMIT_PAY_ADD_EDIT); }
        }

        /// <summary>
        ///收支/结款-支出增加单-查询 

        ///备注：

        /// </summary>
        public static bool LIMIT_PAY_ADD_QUERY
        {
            // This is the expense-add query flag.
            get { return GetValue(OperatorLimit.LIMIT_PAY_ADD_QUERY); }
        }

        /// <summary>
        ///收支/结款-支出增加单-删除 

        ///备注：

        /// </summary>
        public static bool LIMIT_PAY_ADD_DEL
        {
            // This is the expense-add delete flag.
            get { return GetValue(OperatorLimit.LIMIT_PAY_ADD_DEL); }
        }

        /// <summary>
        ///收支/结款-支出单 -编辑 

        ///备注：

        /// </summary>
        public static bool LIMIT_PAY_REDUCE_EDIT
        {
            // This is the expense bill edit flag. Like every property above it, it returns
            // GetValue's answer for its same-named member and keeps nothing between reads.
            get { return GetValue(OperatorLimit.LIMIT_PAY_REDUCE_EDIT); }
        }
    }
}
