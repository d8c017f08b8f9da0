/*
 * Exposes operator permission flags as read-only static bool properties, each of which passes the
 * OperatorLimit member with its own exact name to GetValue and returns that result unchanged.
 * Nothing is cached or combined here. No property has a setter or backing field, and none consults
 * another, so every read makes one fresh GetValue call with exactly one key. Keys come in families
 * that share a prefix and differ by an action suffix such as PRINT, EXPORT, QUERY, DEL or DELETE,
 * and each member of a family is answered on its own. Because the properties are static, callers
 * need no Limit instance, and this code imposes no call order.
 */
using CarpaServer.Common.Proxy;
using Galbenia.Windows.Common;

namespace CarpaClient
{
    public partial class Limit : IClientCacheConsumer
    {

        #region 权限定义
        /// <summary>
        /// 批量修改往来单位供货商信息权限
        /// </summary>
        public static bool LIMIT_BATCH_MODIFY_BTYPE_GHS_INFO
        {
            // The getter has no backing field, so nothing is remembered between reads. A caller
            // that copies the value into a local at form load keeps that copy even if GetValue
            // would answer differently later. Read the property at the moment of the check when
            // the current answer matters.
            get
            {
                // The key is a compile-time member reference, not a string. If the OperatorLimit
                // member is renamed or removed, this line stops compiling instead of silently
                // yielding false. Each property in this region keeps its name identical to the key
                // it forwards, so a search for one name finds both ends of the pairing.
                return GetValue(OperatorLimit.LIMIT_BATCH_MODIFY_BTYPE_GHS_INFO);
            }
        }

        /// <summary>
        /// 存量管理-存量上架申请单-->删除权限
        /// </summary>
        public static bool LIMIT_STOCK_UPSHELVESDRAFT_DEL
        {
            get
            {
                // This delete key covers only the up-shelves draft kind. The picking and
                // distribution drafts below pass their own keys, so a true result here implies
                // nothing about them as far as this code goes.
                return GetValue(OperatorLimit.LIMIT_STOCK_UPSHELVESDRAFT_DEL);
            }
        }

        /// <summary>
        /// 存量管理-捡货申请单-->删除权限
        /// </summary>
        public static bool LIMIT_STOCK_PICKINGDRAFT_DEL
        {
            get
            {
                // This picking-draft delete check is independent of the up-shelves and
                // distribution delete keys on either side of it. Changing one of the three does
                // not affect the others.
                return GetValue(OperatorLimit.LIMIT_STOCK_PICKINGDRAFT_DEL);
            }
        }

        /// <summary>
        /// 存量管理-调拨单-->删除权限
        /// </summary>
        public static bool LIMIT_STOCK_DISTRIBUTIONDRAFT_DEL
        {
            get
            {
                // This is the third of three parallel delete keys for draft kinds; the two above
                // are up-shelves and picking. Any new draft kind needs its own property and its
                // own OperatorLimit member, because nothing here derives one key from another.
                return GetValue(OperatorLimit.LIMIT_STOCK_DISTRIBUTIONDRAFT_DEL);
            }
        }

        /// <summary>
        /// 存量管理-存量上架申请单-->红量权限
        /// </summary>
        public static bool LIMIT_STOCK_UPSHELVESDRAFT_REDWORD
        {
            get
            {
                // This is the up-shelves member of the red-word trio. Its key follows the same
                // UPSHELVESDRAFT stem as the delete key above, so the two can be found together by
                // prefix.
                return GetValue(OperatorLimit.LIMIT_STOCK_UPSHELVESDRAFT_REDWORD);
            }
        }

        /// <summary>
        /// 存量管理-捡货申请单-->红量权限
        /// </summary>
        public static bool LIMIT_STOCK_PICKING_LOAD_REDWORD
        {
            get
            {
                // The key is spelled LIMIT_STOCK_PICKING_LOAD_REDWORD, without the PICKINGDRAFT
                // stem used by the picking delete key. A prefix search on the delete key's stem
                // will not find this one, so use the full name as it stands.
                return GetValue(OperatorLimit.LIMIT_STOCK_PICKING_LOAD_REDWORD);
            }
        }

        /// <summary>
        /// 存量管理-调拨单-->红量权限
        /// </summary>
        public static bool LIMIT_STOCK_DISTRIBUTION_REDWORD
        {
            get
            {
                // The distribution red-word key sits beside, and is separate from, the
                // distribution delete key and the voucher key. Holding one grants nothing for the
                // others in this code.
                return GetValue(OperatorLimit.LIMIT_STOCK_DISTRIBUTION_REDWORD);
            }
        }

        /// <summary>
        /// 存量管理-调拨单-->生成凭证权限
        /// </summary>
        public static bool LIMIT_STOCK_DISTRIBUTION_CREATE_VOUCHER
        {
            get
            {
                // Voucher creation for distribution has its own key. Callers that gate a
                // create-voucher action need this property, not LIMIT_STOCK_DISTRIBUTION_DEL or
                // LIMIT_STOCK_DISTRIBUTION_REDWORD.
                return GetValue(OperatorLimit.LIMIT_STOCK_DISTRIBUTION_CREATE_VOUCHER);
            }
        }

        /// <summary>
        /// 货位分摊费用单-凭证录入
        /// </summary>
        public static bool LIMIT_YFFYSHAREFEEBILL_VCHTYPE
        {
            get
            {
                // This base key heads a family of eight keys that share the
                // LIMIT_YFFYSHAREFEEBILL_VCHTYPE prefix. The base property returns only its own
                // key's answer.
                return GetValue(OperatorLimit.LIMIT_YFFYSHAREFEEBILL_VCHTYPE);
            }
        }

        /// <summary>
        /// 货位分摊费用单-凭证审核
        /// </summary>
        public static bool LIMIT_YFFYSHAREFEEBILL_VCHTYPE_VCHPASS
        {
            get
            {
                // The audit check does not also read the base LIMIT_YFFYSHAREFEEBILL_VCHTYPE key.
                // If an action should need both, the caller has to test both properties.
                return GetValue(OperatorLimit.LIMIT_YFFYSHAREFEEBILL_VCHTYPE_VCHPASS);
            }
        }

        /// <summary>
        /// 货位分摊费用单-加载
        /// </summary>
        public static bool LIMIT_YFFYSHAREFEEBILL_VCHTYPE_LOAD
        {
            get
            {
                // The load action is looked up under its own suffix. It is not inferred from the
                // audit or entry keys, so granting either of those leaves this result to GetValue
                // alone.
                return GetValue(OperatorLimit.LIMIT_YFFYSHAREFEEBILL_VCHTYPE_LOAD);
            }
        }

        /// <summary>
        /// 货位分摊费用单-打印
        /// </summary>
        public static bool LIMIT_YFFYSHAREFEEBILL_VCHTYPE_PRINT
        {
            get
            {
                // This is the print action for the shared-fee family. Like every family member it
                // is a single-key lookup, so the print button's state depends on this key only.
                return GetValue(OperatorLimit.LIMIT_YFFYSHAREFEEBILL_VCHTYPE_PRINT);
            }
        }

        /// <summary>
        /// 货位分摊费用单-导出
        /// </summary>
        public static bool LIMIT_YFFYSHAREFEEBILL_VCHTYPE_EXPORT
        {
            get
            {
                // The export key is distinct from the print key above, even though both share the
                // family prefix. The two can differ for the same operator.
                return GetValue(OperatorLimit.LIMIT_YFFYSHAREFEEBILL_VCHTYPE_EXPORT);
            }
        }

        /// <summary>
        /// 货位分摊费用单-修改
        /// </summary>
        public static bool LIMIT_YFFYSHAREFEEBILL_VCHTYPE_EDIT
        {
            get
            {
                // The edit suffix here is EDIT. Other families in this region use MOD or MODIFY
                // for a comparable action, so match the exact suffix when adding or searching
                // keys.
                return GetValue(OperatorLimit.LIMIT_YFFYSHAREFEEBILL_VCHTYPE_EDIT);
            }
        }

        /// <summary>
        /// 货位分摊费用单-查询
        /// </summary>
        public static bool LIMIT_YFFYSHAREFEEBILL_VCHTYPE_QUERY
        {
            get
            {
                // The query key is separate from load. A screen that both lists and opens bills
                // may need to check both properties.
                return GetValue(OperatorLimit.LIMIT_YFFYSHAREFEEBILL_VCHTYPE_QUERY);
            }
        }

        /// <summary>
        /// 货位分摊费用单-删除
        /// </summary>
        public static bool LIMIT_YFFYSHAREFEEBILL_VCHTYPE_DEL
        {
            get
            {
                // The delete suffix in this family is DEL. The coupon families further down use
                // DELETE, and names must be copied exactly, since the compiler binds to the
                // literal member.
                return GetValue(OperatorLimit.LIMIT_YFFYSHAREFEEBILL_VCHTYPE_DEL);
            }
        }

        /// <summary>
        /// 销售订单-客户商品库存冻结核查
        /// </summary>
        public static bool LIMT_SALEORDER_GOODSSTOCKS_FROZE_CHECK
        {
            get
            {
                // The property and key both begin with LIMT_ rather than LIMIT_. Keep the spelling
                // as it stands on both sides, or the reference no longer resolves.
                return GetValue(OperatorLimit.LIMT_SALEORDER_GOODSSTOCKS_FROZE_CHECK);
            }
        }

        /// <summary>
        ///  搭售接口设置
        /// </summary>
        public static bool LIMIT_NPOS_ERECTCONNECTION_INTERFACESET
        {
            get
            {
                // This base key has five siblings below with ADD, MODIFY, DEL, PRINT and EXPORT
                // suffixes. None of the five reads this base key.
                return GetValue(OperatorLimit.LIMIT_NPOS_ERECTCONNECTION_INTERFACESET);
            }
        }

        /// <summary>
        ///  搭售接口设置 - 添加
        /// </summary>
        public static bool LIMIT_NPOS_ERECTCONNECTION_INTERFACESET_ADD
        {
            get
            {
                // The add action is independent of the base interface-set key. A caller that
                // requires access to the screen and the right to add must test both.
                return GetValue(OperatorLimit.LIMIT_NPOS_ERECTCONNECTION_INTERFACESET_ADD);
            }
        }

        /// <summary>
        ///  搭售接口设置 - 修改
        /// </summary>
        public static bool LIMIT_NPOS_ERECTCONNECTION_INTERFACESET_MODIFY
        {
            get
            {
                // This family uses MODIFY for its edit action, not EDIT or MOD.
                return GetValue(OperatorLimit.LIMIT_NPOS_ERECTCONNECTION_INTERFACESET_MODIFY);
            }
        }

        /// <summary>
        ///  搭售接口设置 - 删除
        /// </summary>
        public static bool LIMIT_NPOS_ERECTCONNECTION_INTERFACESET_DEL
        {
            get
            {
                // The delete suffix here is DEL, matching the shared-fee family rather than the
                // coupon families.
                return GetValue(OperatorLimit.LIMIT_NPOS_ERECTCONNECTION_INTERFACESET_DEL);
            }
        }

        /// <summary>
        ///  搭售接口设置 - 打印
        /// </summary>
        public static bool LIMIT_NPOS_ERECTCONNECTION_INTERFACESET_PRINT
        {
            get
            {
                // This print check is one lookup with no fallback. Whatever GetValue answers for
                // this key is returned as is.
                return GetValue(OperatorLimit.LIMIT_NPOS_ERECTCONNECTION_INTERFACESET_PRINT);
            }
        }

        /// <summary>
        ///  搭售接口设置 - 导出
        /// </summary>
        public static bool LIMIT_NPOS_ERECTCONNECTION_INTERFACESET_EXPORT
        {
            get
            {
                // The export key closes this six-key family.
                return GetValue(OperatorLimit.LIMIT_NPOS_ERECTCONNECTION_INTERFACESET_EXPORT);
            }
        }

        /// <summary>
        /// 分业务员汇总统计 查询权限
        /// </summary>
        public static bool LIMIT_STATISTICALREPORTBYSALESMAN_SEARCH
        {
            get
            {
                // This opens a query/print/export trio, a shape repeated for many reports below.
                // Each of the three is a separate key, so an operator may be able to query a
                // report without printing or exporting it.
                return GetValue(OperatorLimit.LIMIT_STATISTICALREPORTBYSALESMAN_SEARCH);
            }
        }

        /// <summary>
        /// 分业务员汇总统计 打印权限
        /// </summary>
        public static bool LIMIT_STATISTICALREPORTBYSALESMAN_PRINT
        {
            get
            {
                // The print member of the by-salesman trio.
                return GetValue(OperatorLimit.LIMIT_STATISTICALREPORTBYSALESMAN_PRINT);
            }
        }

        /// <summary>
        /// 分业务员汇总统计 导出权限
        /// </summary>
        public static bool LIMIT_STATISTICALREPORTBYSALESMAN_EXPORT
        {
            get
            {
                // The export member of the by-salesman trio. It is separate from the print key
                // above.
                return GetValue(OperatorLimit.LIMIT_STATISTICALREPORTBYSALESMAN_EXPORT);
            }
        }

        /// <summary>
        /// 无成本价核销价格跟踪限制权限
        /// </summary>
        public static bool LIMIT_NOCOSTPRICECHECK_PRICETRACKLIMIT
        {
            get
            {
                // This is a standalone key with no sibling actions in this region.
                return GetValue(OperatorLimit.LIMIT_NOCOSTPRICECHECK_PRICETRACKLIMIT);
            }
        }

        /// <summary>
        /// 组合商品销售单-客户商品库存冻结核查
        /// </summary>
        public static bool LIMIT_COMBINATION_PRODUCT_SETSALEORDERBILL_FROZE_CHECK
        {
            get
            {
                // This freeze check for combination-product sale bills has its own key. It is
                // separate from the LIMT_SALEORDER_GOODSSTOCKS_FROZE_CHECK key above, and neither
                // property consults the other.
                return GetValue(OperatorLimit.LIMIT_COMBINATION_PRODUCT_SETSALEORDERBILL_FROZE_CHECK);
            }
        }

        /// <summary>
        /// 组合商品销售单-凭证新增
        /// </summary>
        public static bool LIMIT_COMBINATION_PRODUCT_SETBILL
        {
            get
            {
                // This base key is followed by eleven action keys with the
                // LIMIT_COMBINATION_PRODUCT_SETBILL_ prefix. Each action key is looked up alone.
                return GetValue(OperatorLimit.LIMIT_COMBINATION_PRODUCT_SETBILL);
            }
        }

        /// <summary>
        /// 组合商品销售单-加载
        /// </summary>
        public static bool LIMIT_COMBINATION_PRODUCT_SETBILL_LOAD
        {
            get
            {
                // The load action for combination-product bills.
                return GetValue(OperatorLimit.LIMIT_COMBINATION_PRODUCT_SETBILL_LOAD);
            }
        }

        /// <summary>
        /// 组合商品销售单-打印
        /// </summary>
        public static bool LIMIT_COMBINATION_PRODUCT_SETBILL_PRINT
        {
            get
            {
                // The print action; its answer is not tied to the load key.
                return GetValue(OperatorLimit.LIMIT_COMBINATION_PRODUCT_SETBILL_PRINT);
            }
        }

        /// <summary>
        /// 组合商品销售单-导出
        /// </summary>
        public static bool LIMIT_COMBINATION_PRODUCT_SETBILL_EXPORT
        {
            get
            {
                // The export action.
                return GetValue(OperatorLimit.LIMIT_COMBINATION_PRODUCT_SETBILL_EXPORT);
            }
        }

        /// <summary>
        /// 组合商品销售单-修改
        /// </summary>
        public static bool LIMIT_COMBINATION_PRODUCT_SETBILL_EDIT
        {
            get
            {
                // The edit action here uses the EDIT suffix.
                return GetValue(OperatorLimit.LIMIT_COMBINATION_PRODUCT_SETBILL_EDIT);
            }
        }

        /// <summary>
        /// 组合商品销售单-查询
        /// </summary>
        public static bool LIMIT_COMBINATION_PRODUCT_SETBILL_QUERY
        {
            get
            {
                // The query action for combination-product bills.
                return GetValue(OperatorLimit.LIMIT_COMBINATION_PRODUCT_SETBILL_QUERY);
            }
        }

        /// <summary>
        /// 组合商品销售单-批量启用
        /// </summary>
        public static bool LIMIT_COMBINATION_PRODUCT_SETBILL_BATCHSTART
        {
            get
            {
                // The batch actions (BATCHSTART, BATCHEND, BATCHDELETE, BATCHAUDIT,
                // BATCHREVERSEAUDIT) each have their own key. Rights to the single-bill actions
                // above say nothing about them here.
                return GetValue(OperatorLimit.LIMIT_COMBINATION_PRODUCT_SETBILL_BATCHSTART);
            }
        }

        /// <summary>
        /// 组合商品销售单-批量停用
        /// </summary>
        public static bool LIMIT_COMBINATION_PRODUCT_SETBILL_BATCHEND
        {
            get
            {
                // The batch-end key is separate from batch-start, so enabling and disabling can be
                // granted apart.
                return GetValue(OperatorLimit.LIMIT_COMBINATION_PRODUCT_SETBILL_BATCHEND);
            }
        }

        /// <summary>
        /// 组合商品销售单-批量删除
        /// </summary>
        public static bool LIMIT_COMBINATION_PRODUCT_SETBILL_BATCHDELETE
        {
            get
            {
                // Batch delete has no single-bill DEL counterpart in this family. It is looked up
                // only under BATCHDELETE.
                return GetValue(OperatorLimit.LIMIT_COMBINATION_PRODUCT_SETBILL_BATCHDELETE);
            }
        }

        /// <summary>
        /// 组合商品销售单-批量审核
        /// </summary>
        public static bool LIMIT_COMBINATION_PRODUCT_SETBILL_BATCHAUDIT
        {
            get
            {
                // The batch audit key.
                return GetValue(OperatorLimit.LIMIT_COMBINATION_PRODUCT_SETBILL_BATCHAUDIT);
            }
        }

        /// <summary>
        /// 组合商品销售单-批量反审核
        /// </summary>
        public static bool LIMIT_COMBINATION_PRODUCT_SETBILL_BATCHREVERSEAUDIT
        {
            get
            {
                // Reverse audit is looked up under a separate key from audit, so the two rights
                // can differ.
                return GetValue(OperatorLimit.LIMIT_COMBINATION_PRODUCT_SETBILL_BATCHREVERSEAUDIT);
            }
        }

        /// <summary>
        /// 组合商品销售订单查询权限
        /// </summary>
        public static bool LIMIT_COMBINATION_PRODUCT_SALEREPORT_QUEYR
        {
            get
            {
                // The key ends in QUEYR, and the property mirrors that spelling exactly. A search
                // for "QUERY" will not find it.
                return GetValue(OperatorLimit.LIMIT_COMBINATION_PRODUCT_SALEREPORT_QUEYR);
            }
        }

        /// <summary>
        /// 组合商品销售订单打印权限
        /// </summary>
        public static bool LIMIT_COMBINATION_PRODUCT_SALEREPORT_PRINT
        {
            get
            {
                // The print member of the combination-product sale report trio.
                return GetValue(OperatorLimit.LIMIT_COMBINATION_PRODUCT_SALEREPORT_PRINT);
            }
        }

        /// <summary>
        /// 组合商品销售订单导出权限
        /// </summary>
        public static bool LIMIT_COMBINATION_PRODUCT_SALEREPORT_EXPORT
        {
            get
            {
                // The export member of the combination-product sale report trio.
                return GetValue(OperatorLimit.LIMIT_COMBINATION_PRODUCT_SALEREPORT_EXPORT);
            }
        }

        /// <summary>
        /// 组合商品销售明细导出查询权限
        /// </summary>
        public static bool LIMIT_COMBINATION_PRODUCT_SALE_DETAIL_REPORT_QUEYR
        {
            get
            {
                // This detail-report trio also uses the QUEYR spelling for its query key.
                return GetValue(OperatorLimit.LIMIT_COMBINATION_PRODUCT_SALE_DETAIL_REPORT_QUEYR);
            }
        }

        /// <summary>
        /// 组合商品销售明细导出打印权限
        /// </summary>
        public static bool LIMIT_COMBINATION_PRODUCT_SALE_DETAIL_REPORT_PRINT
        {
            get
            {
                // The print member of the detail-report trio.
                return GetValue(OperatorLimit.LIMIT_COMBINATION_PRODUCT_SALE_DETAIL_REPORT_PRINT);
            }
        }

        /// <summary>
        /// 组合商品销售明细导出导出权限
        /// </summary>
        public static bool LIMIT_COMBINATION_PRODUCT_SALE_DETAIL_REPORT_EXPORT
        {
            get
            {
                // The export member of the detail-report trio.
                return GetValue(OperatorLimit.LIMIT_COMBINATION_PRODUCT_SALE_DETAIL_REPORT_EXPORT);
            }
        }

        /// <summary>
        /// 组合商品实时库存查询权限
        /// </summary>
        public static bool LIMIT_COMBINATION_PRODUCT_GOODSSTOCK_QUEYR
        {
            get
            {
                // The real-time stock trio again spells its query key QUEYR.
                return GetValue(OperatorLimit.LIMIT_COMBINATION_PRODUCT_GOODSSTOCK_QUEYR);
            }
        }

        /// <summary>
        /// 组合商品实时库存打印权限
        /// </summary>
        public static bool LIMIT_COMBINATION_PRODUCT_GOODSSTOCK_PRINT
        {
            get
            {
                // The print member of the stock trio.
                return GetValue(OperatorLimit.LIMIT_COMBINATION_PRODUCT_GOODSSTOCK_PRINT);
            }
        }

        /// <summary>
        /// 组合商品实时库存导出权限
        /// </summary>
        public static bool LIMIT_COMBINATION_PRODUCT_GOODSSTOCK_EXPORT
        {
            get
            {
                // The export member of the stock trio.
                return GetValue(OperatorLimit.LIMIT_COMBINATION_PRODUCT_GOODSSTOCK_EXPORT);
            }
        }

        /// <summary>
        /// 查看自己的凭证单据权限
        /// </summary>
        public static bool LIMIT_AC_VIEWOWNVOUCHERBILL
        {
            get
            {
                // This is a standalone key for viewing one's own voucher bills. Nothing here
                // combines it with any other voucher key.
                return GetValue(OperatorLimit.LIMIT_AC_VIEWOWNVOUCHERBILL);
            }
        }

        /// <summary>
        /// 商品排序
        /// </summary>
        public static bool LIMIT_BASE_PTYPE_SORT
        {
            get
            {
                // A standalone sort key for the base product list.
                return GetValue(OperatorLimit.LIMIT_BASE_PTYPE_SORT);
            }
        }

        /// <summary>
        /// 换货计划单-凭证录入
        /// </summary>
        public static bool LIMIT_EXCHANGEGOODSPLAN_VCHTYPE
        {
            get
            {
                // This entry key heads the exchange-goods-plan keys, but the actions below do not
                // consult it.
                return GetValue(OperatorLimit.LIMIT_EXCHANGEGOODSPLAN_VCHTYPE);
            }
        }

        /// <summary>
        /// 换货计划单-凭证审核
        /// </summary>
        public static bool LIMIT_EXCHANGEGOODSPLAN_VCHPASS
        {
            get
            {
                // The audit key for exchange-goods plans uses the VCHPASS suffix without the
                // VCHTYPE stem that the shared-fee family uses.
                return GetValue(OperatorLimit.LIMIT_EXCHANGEGOODSPLAN_VCHPASS);
            }
        }

        /// <summary>
        /// 换货计划单-加载
        /// </summary>
        public static bool LIMIT_LOAD_AUDITBILL_EXCHANGEGOODSPLAN_VCHTYPE
        {
            get
            {
                // The load key here is named LIMIT_LOAD_AUDITBILL_EXCHANGEGOODSPLAN_VCHTYPE. The
                // action word comes before the family stem, so a prefix search on
                // LIMIT_EXCHANGEGOODSPLAN_ misses it.
                return GetValue(OperatorLimit.LIMIT_LOAD_AUDITBILL_EXCHANGEGOODSPLAN_VCHTYPE);
            }
        }

        /// <summary>
        /// 换货计划单-打印
        /// </summary>
        public static bool LIMIT_EXCHANGEGOODSPLAN_PRINT
        {
            get
            {
                // The print action for exchange-goods plans.
                return GetValue(OperatorLimit.LIMIT_EXCHANGEGOODSPLAN_PRINT);
            }
        }

        /// <summary>
        /// 换货计划单-导出
        /// </summary>
        public static bool LIMIT_EXCHANGEGOODSPLAN_EXPORT
        {
            get
            {
                // The export action; it is separate from the import key that follows.
                return GetValue(OperatorLimit.LIMIT_EXCHANGEGOODSPLAN_EXPORT);
            }
        }

        /// <summary>
        /// 换货计划单-导入
        /// </summary>
        public static bool LIMIT_EXCHANGEGOODSPLAN_IMPORT
        {
            get
            {
                // This family has an import key, which most families in this region do not. It is
                // looked up alone like the rest.
                return GetValue(OperatorLimit.LIMIT_EXCHANGEGOODSPLAN_IMPORT);
            }
        }

        /// <summary>
        /// 换货计划单-修改
        /// </summary>
        public static bool LIMIT_EXCHANGEGOODSPLAN_EDIT
        {
            get
            {
                // The edit action uses the EDIT suffix.
                return GetValue(OperatorLimit.LIMIT_EXCHANGEGOODSPLAN_EDIT);
            }
        }

        /// <summary>
        /// 换货计划单-查询
        /// </summary>
        public static bool LIMIT_EXCHANGEGOODSPLAN_QUERY
        {
            get
            {
                // The query action for exchange-goods plans.
                return GetValue(OperatorLimit.LIMIT_EXCHANGEGOODSPLAN_QUERY);
            }
        }

        /// <summary>
        /// 换货计划单-删除
        /// </summary>
        public static bool LIMIT_EXCHANGEGOODSPLAN_DEL
        {
            get
            {
                // The delete suffix here is DEL.
                return GetValue(OperatorLimit.LIMIT_EXCHANGEGOODSPLAN_DEL);
            }
        }

        /// <summary>
        /// 换货计划单-取消
        /// </summary>
        public static bool LIMIT_EXCHANGEGOODSPLAN_CANCEL
        {
            get
            {
                // Cancel is its own key, separate from delete. Cancelling and deleting a plan can
                // therefore be granted independently.
                return GetValue(OperatorLimit.LIMIT_EXCHANGEGOODSPLAN_CANCEL);
            }
        }

        /// <summary>
        /// 串码销售汇总统计查询权限
        /// </summary>
        public static bool LIMIT_SERIAL_SALESSTATISTICS_SEARCH
        {
            get
            {
                // The serial sales statistics trio; query is independent of print and export.
                return GetValue(OperatorLimit.LIMIT_SERIAL_SALESSTATISTICS_SEARCH);
            }
        }

        /// <summary>
        /// 串码销售汇总统计打印权限
        /// </summary>
        public static bool LIMIT_SERIAL_SALESSTATISTICS_PRINT
        {
            get
            {
                // The print member of the serial trio.
                return GetValue(OperatorLimit.LIMIT_SERIAL_SALESSTATISTICS_PRINT);
            }
        }

        /// <summary>
        /// 串码销售汇总统计导出权限
        /// </summary>
        public static bool LIMIT_SERIAL_SALESSTATISTICS_EXPORT
        {
            get
            {
                // The export member of the serial trio.
                return GetValue(OperatorLimit.LIMIT_SERIAL_SALESSTATISTICS_EXPORT);
            }
        }

        /// <summary>
        /// 实物盘点差异单汇总表查询权限
        /// </summary>
        public static bool LIMIT_PHYSICALINVENTORYOUTPUTSUMMARYSHEET_QUERY
        {
            get
            {
                // The summary-sheet trio for physical inventory differences.
                return GetValue(OperatorLimit.LIMIT_PHYSICALINVENTORYOUTPUTSUMMARYSHEET_QUERY);
            }
        }

        /// <summary>
        /// 实物盘点差异单汇总表打印权限
        /// </summary>
        public static bool LIMIT_PHYSICALINVENTORYOUTPUTSUMMARYSHEET_PRINT
        {
            get
            {
                // The print member of the summary-sheet trio.
                return GetValue(OperatorLimit.LIMIT_PHYSICALINVENTORYOUTPUTSUMMARYSHEET_PRINT);
            }
        }

        /// <summary>
        /// 实物盘点差异单汇总表导出权限
        /// </summary>
        public static bool LIMIT_PHYSICALINVENTORYOUTPUTSUMMARYSHEET_EXPORT
        {
            get
            {
                // The export member of the summary-sheet trio.
                return GetValue(OperatorLimit.LIMIT_PHYSICALINVENTORYOUTPUTSUMMARYSHEET_EXPORT);
            }
        }

        /// <summary>
        /// 实物盘点差异单明细表查询权限
        /// </summary>
        public static bool LIMIT_PHYSICALINVENTORYOUTPUTSUMMARYDETAILS_QUERY
        {
            get
            {
                // The details trio shares the PHYSICALINVENTORYOUTPUTSUMMARY stem with the sheet
                // trio above but ends in DETAILS. The keys are distinct, so access to one report
                // does not imply the other.
                return GetValue(OperatorLimit.LIMIT_PHYSICALINVENTORYOUTPUTSUMMARYDETAILS_QUERY);
            }
        }

        /// <summary>
        /// 实物盘点差异单明细表打印权限
        /// </summary>
        public static bool LIMIT_PHYSICALINVENTORYOUTPUTSUMMARYDETAILS_PRINT
        {
            get
            {
                // The print member of the details trio.
                return GetValue(OperatorLimit.LIMIT_PHYSICALINVENTORYOUTPUTSUMMARYDETAILS_PRINT);
            }
        }

        /// <summary>
        /// 实物盘点差异单明细表导出权限
        /// </summary>
        public static bool LIMIT_PHYSICALINVENTORYOUTPUTSUMMARYDETAILS_EXPORT
        {
            get
            {
                // The blank line after this return has no effect. The getter still ends at this
                // statement.
                return GetValue(OperatorLimit.LIMIT_PHYSICALINVENTORYOUTPUTSUMMARYDETAILS_EXPORT);

            }
        }

        /// <summary>
        /// 销售订单-批量导入
        /// </summary>
        public static bool LIMT_SALESORDERBATCHIMPORT
        {
            get
            {
                // The LIMT_ spelling again appears on both the property and the key; keep them
                // identical.
                return GetValue(OperatorLimit.LIMT_SALESORDERBATCHIMPORT);
            }
        }

        /// <summary>
        /// 采购订单-批量导入订单-导入权限
        /// </summary>
        public static bool LIMIT_PURCHASEORDERBATCHIMPORT
        {
            get
            {
                // The purchase-order import key is separate from the sales-order import key above.
                return GetValue(OperatorLimit.LIMIT_PURCHASEORDERBATCHIMPORT);
            }
        }

        /// <summary>
        /// 虚拟库存计划表
        /// </summary>
        public static bool LIMIT_STOCK_VIRTUALINVENTORYSCHEDULE_QUERY
        {
            get
            {
                // All three virtual-inventory properties carry the same summary text. They differ
                // only by the QUERY, PRINT or EXPORT suffix on the key, so go by the name when
                // choosing one.
                return GetValue(OperatorLimit.LIMIT_STOCK_VIRTUALINVENTORYSCHEDULE_QUERY);
            }
        }

        /// <summary>
        /// 虚拟库存计划表
        /// </summary>
        public static bool LIMIT_STOCK_VIRTUALINVENTORYSCHEDULE_PRINT
        {
            get
            {
                // The print member of the virtual-inventory trio, despite its shared summary.
                return GetValue(OperatorLimit.LIMIT_STOCK_VIRTUALINVENTORYSCHEDULE_PRINT);
            }
        }

        /// <summary>
        /// 虚拟库存计划表
        /// </summary>
        public static bool LIMIT_STOCK_VIRTUALINVENTORYSCHEDULE_EXPORT
        {
            get
            {
                // The export member of the virtual-inventory trio.
                return GetValue(OperatorLimit.LIMIT_STOCK_VIRTUALINVENTORYSCHEDULE_EXPORT);
            }
        }

        /// <summary>
        /// 门店月销售分析统计表
        /// </summary>
        public static bool LIMIT_STOREMONTHLYSALESANALYSISREPORT_QUERY
        {
            get
            {
                // The store monthly sales trio also repeats one summary across three keys; the
                // suffix decides the action.
                return GetValue(OperatorLimit.LIMIT_STOREMONTHLYSALESANALYSISREPORT_QUERY);
            }
        }

        /// <summary>
        /// 门店月销售分析统计表
        /// </summary>
        public static bool LIMIT_STOREMONTHLYSALESANALYSISREPORT_PRINT
        {
            get
            {
                // The print member of the monthly sales trio.
                return GetValue(OperatorLimit.LIMIT_STOREMONTHLYSALESANALYSISREPORT_PRINT);
            }
        }

        /// <summary>
        /// 门店月销售分析统计表
        /// </summary>
        public static bool LIMIT_STOREMONTHLYSALESANALYSISREPORT_EXPORT
        {
            get
            {
                // The export member of the monthly sales trio.
                return GetValue(OperatorLimit.LIMIT_STOREMONTHLYSALESANALYSISREPORT_EXPORT);
            }
        }

        /// <summary>
        /// 门店销售明细统计表
        /// </summary>
        public static bool LIMIT_STOREDAILYSALESDETAILREPORTSCHEDULE_QUERY
        {
            get
            {
                // The store daily sales-detail trio follows the same single-summary, three-key
                // pattern.
                return GetValue(OperatorLimit.LIMIT_STOREDAILYSALESDETAILREPORTSCHEDULE_QUERY);
            }
        }

        /// <summary>
        /// 门店销售明细统计表
        /// </summary>
        public static bool LIMIT_STOREDAILYSALESDETAILREPORTSCHEDULE_PRINT
        {
            get
            {
                // The print member of the daily sales-detail trio.
                return GetValue(OperatorLimit.LIMIT_STOREDAILYSALESDETAILREPORTSCHEDULE_PRINT);
            }
        }

        /// <summary>
        /// 门店销售明细统计表
        /// </summary>
        public static bool LIMIT_STOREDAILYSALESDETAILREPORTSCHEDULE_EXPORT
        {
            get
            {
                // The export member of the daily sales-detail trio.
                return GetValue(OperatorLimit.LIMIT_STOREDAILYSALESDETAILREPORTSCHEDULE_EXPORT);
            }
        }

        /// <summary>
        /// 支付宝设置想新增
        /// </summary>
        public static bool LIMIT_ALIPAYSET_ADD
        {
            get
            {
                // This settings family has add, edit and delete keys but no base key in this
                // region, so each action is checked only by its own key.
                return GetValue(OperatorLimit.LIMIT_ALIPAYSET_ADD);
            }
        }

        /// <summary>
        /// 支付宝设置想修改
        /// </summary>
        public static bool LIMIT_ALIPAYSET_EDIT
        {
            get
            {
                // The edit action for this settings family.
                return GetValue(OperatorLimit.LIMIT_ALIPAYSET_EDIT);
            }
        }

        /// <summary>
        /// 支付宝设置想删除
        /// </summary>
        public static bool LIMIT_ALIPAYSET_DELETE
        {
            get
            {
                // This family spells its delete suffix DELETE, not DEL.
                return GetValue(OperatorLimit.LIMIT_ALIPAYSET_DELETE);
            }
        }

        /// <summary>
        /// 微信支付设置 新增
        /// </summary>
        public static bool LIMIT_WECHATPAYMENTSETUP_ADD
        {
            get
            {
                // The payment setup family mirrors the one above with ADD, EDIT and DELETE keys of
                // its own. Neither family reads the other's keys.
                return GetValue(OperatorLimit.LIMIT_WECHATPAYMENTSETUP_ADD);
            }
        }

        /// <summary>
        /// 微信支付设置 修改
        /// </summary>
        public static bool LIMIT_WECHATPAYMENTSETUP_EDIT
        {
            get
            {
                // The edit action for payment setup.
                return GetValue(OperatorLimit.LIMIT_WECHATPAYMENTSETUP_EDIT);
            }
        }

        /// <summary>
        /// 微信支付设置 删除
        /// </summary>
        public static bool LIMIT_WECHATPAYMENTSETUP_DELETE
        {
            get
            {
                // The delete action for payment setup.
                return GetValue(OperatorLimit.LIMIT_WECHATPAYMENTSETUP_DELETE);
            }
        }

        /// <summary>
        /// 客户收款账户---查询-可以查询出客户最低采购折扣
        /// </summary>
        public static bool LIMIT_ETYPE_MINIMUMDISCOUNTFORPURCHASE_QUERY
        {
            get
            {
                // The purchase and sales minimum-discount queries have separate keys, so an
                // operator may see one discount and not the other.
                return GetValue(OperatorLimit.LIMIT_ETYPE_MINIMUMDISCOUNTFORPURCHASE_QUERY);
            }
        }

        /// <summary>
        ///客户收款账户---查询-可以查询出客户最低销售折扣
        /// </summary>
        public static bool LIMIT_ETYPE_MINIMUMDISCOUNTFORSALES_QUERY
        {
            get
            {
                // This is the sales counterpart of the purchase minimum-discount query above.
                return GetValue(OperatorLimit.LIMIT_ETYPE_MINIMUMDISCOUNTFORSALES_QUERY);
            }
        }

        /// <summary>
        /// 会员初始化存储
        /// </summary>
        public static bool LIMIT_INI_STORED
        {
            get
            {
                // This base key has print and export siblings below. The edit and import keys for
                // the same data, LIMIT_VIP_INISTORED_EDIT and LIMIT_VIP_INISTORED_IMPORT, use a
                // different stem and sit further down.
                return GetValue(OperatorLimit.LIMIT_INI_STORED);
            }
        }

        /// <summary>
        /// 会员初始化存储打印
        /// </summary>
        public static bool LIMIT_INI_STORED_PRINT
        {
            get
            {
                // The print member of the INI_STORED keys.
                return GetValue(OperatorLimit.LIMIT_INI_STORED_PRINT);
            }
        }

        /// <summary>
        /// 会员初始化存储查导出
        /// </summary>
        public static bool LIMIT_INI_STORED_EXPORT
        {
            get
            {
                // The export member of the INI_STORED keys.
                return GetValue(OperatorLimit.LIMIT_INI_STORED_EXPORT);
            }
        }

        /// <summary>
        /// 系统公告
        /// </summary>
        public static bool LIMIT_SYSTEM_PUBLICANNOUNCEMENT
        {
            get
            {
                // This base announcement key is declared here, but its ADD, EDIT, DELETE, PRINT
                // and EXPORT siblings appear later, after the store deposit keys. Search by the
                // full prefix to find them all.
                return GetValue(OperatorLimit.LIMIT_SYSTEM_PUBLICANNOUNCEMENT);
            }
        }
        /// <summary>
        /// POS查看系统公告
        /// </summary>
        public static bool LIMIT_POS_PUBLICANNOUNCEMENT
        {
            get
            {
                // This POS announcement key is separate from the system one above, so it can be
                // answered differently.
                return GetValue(OperatorLimit.LIMIT_POS_PUBLICANNOUNCEMENT);
            }
        }
        /// <summary>
        /// POS存储
        /// </summary>
        public static bool LIMIT_POS_DEPOSIT
        {
            get
            {
                // This is the base POS deposit key. The recharge and query keys below are not
                // derived from it.
                return GetValue(OperatorLimit.LIMIT_POS_DEPOSIT);
            }
        }
        /// <summary>
        /// POS存储充值
        /// </summary>
        public static bool LIMIT_POS_DEPOSITMILKRUN
        {
            get
            {
                // The recharge key is read alone and does not require the base POS deposit key
                // here.
                return GetValue(OperatorLimit.LIMIT_POS_DEPOSITMILKRUN);
            }
        }
        /// <summary>
        /// POS存储查询
        /// </summary>
        public static bool LIMIT_POS_DEPOSITQUERY
        {
            get
            {
                // The POS deposit query key.
                return GetValue(OperatorLimit.LIMIT_POS_DEPOSITQUERY);
            }
        }

        /// <summary>
        /// 门店存储汇总统计报表查询
        /// </summary>
        public static bool LIMIT_STOREDEPOSITSTATISTICS_QUERY
        {
            get
            {
                // The store deposit summary trio.
                return GetValue(OperatorLimit.LIMIT_STOREDEPOSITSTATISTICS_QUERY);
            }
        }

        /// <summary>
        /// 门店存储汇总统计报表打印
        /// </summary>
        public static bool LIMIT_STOREDEPOSITSTATISTICS_PRINT
        {
            get
            {
                // The print member of the summary trio.
                return GetValue(OperatorLimit.LIMIT_STOREDEPOSITSTATISTICS_PRINT);
            }
        }

        /// <summary>
        /// 门店存储汇总统计报表导出
        /// </summary>
        public static bool LIMIT_STOREDEPOSITSTATISTICS_EXPORT
        {
            get
            {
                // The export member of the summary trio.
                return GetValue(OperatorLimit.LIMIT_STOREDEPOSITSTATISTICS_EXPORT);
            }
        }

        /// <summary>
        /// 门店存储明细报表查询
        /// </summary>
        public static bool LIMIT_STOREDEPOSITDETAILS_QUERY
        {
            get
            {
                // The detail trio is keyed apart from the summary trio, with the DETAILS stem in
                // place of STATISTICS.
                return GetValue(OperatorLimit.LIMIT_STOREDEPOSITDETAILS_QUERY);
            }
        }

        /// <summary>
        /// 门店存储明细报表打印
        /// </summary>
        public static bool LIMIT_STOREDEPOSITDETAILS_PRINT
        {
            get
            {
                // The print member of the deposit detail trio.
                return GetValue(OperatorLimit.LIMIT_STOREDEPOSITDETAILS_PRINT);
            }
        }

        /// <summary>
        /// 门店存储明细报表导出
        /// </summary>
        public static bool LIMIT_STOREDEPOSITDETAILS_EXPORT
        {
            get
            {
                // The export member of the deposit detail trio.
                return GetValue(OperatorLimit.LIMIT_STOREDEPOSITDETAILS_EXPORT);
            }
        }

        /// <summary>
        /// 会员初始--可以修改权限
        /// </summary>
        public static bool LIMIT_VIP_INISTORED_EDIT
        {
            get
            {
                // The stem here is VIP_INISTORED, not the INI_STORED stem used earlier, even
                // though the two sets of keys are described in comparable terms.
                return GetValue(OperatorLimit.LIMIT_VIP_INISTORED_EDIT);
            }
        }

        /// <summary>
        /// 会员初始--可导入权限
        /// </summary>
        public static bool LIMIT_VIP_INISTORED_IMPORT
        {
            get
            {
                // The import key for the VIP_INISTORED stem.
                return GetValue(OperatorLimit.LIMIT_VIP_INISTORED_IMPORT);
            }
        }

        /// <summary>
        /// 系统公告新增
        /// </summary>
        public static bool LIMIT_SYSTEM_PUBLICANNOUNCEMENT_ADD
        {
            get
            {
                // These announcement action keys belong with LIMIT_SYSTEM_PUBLICANNOUNCEMENT above
                // but do not consult it.
                return GetValue(OperatorLimit.LIMIT_SYSTEM_PUBLICANNOUNCEMENT_ADD);
            }
        }

        /// <summary>
        /// 系统公告修改
        /// </summary>
        public static bool LIMIT_SYSTEM_PUBLICANNOUNCEMENT_EDIT
        {
            get
            {
                // The edit action for announcements.
                return GetValue(OperatorLimit.LIMIT_SYSTEM_PUBLICANNOUNCEMENT_EDIT);
            }
        }

        /// <summary>
        /// 系统公告删除
        /// </summary>
        public static bool LIMIT_SYSTEM_PUBLICANNOUNCEMENT_DELETE
        {
            get
            {
                // The delete action uses DELETE in this family.
                return GetValue(OperatorLimit.LIMIT_SYSTEM_PUBLICANNOUNCEMENT_DELETE);
            }
        }

        /// <summary>
        /// 系统公告打印
        /// </summary>
        public static bool LIMIT_SYSTEM_PUBLICANNOUNCEMENT_PRINT
        {
            get
            {
                // The print action for announcements.
                return GetValue(OperatorLimit.LIMIT_SYSTEM_PUBLICANNOUNCEMENT_PRINT);
            }
        }

        /// <summary>
        /// 系统公告导出
        /// </summary>
        public static bool LIMIT_SYSTEM_PUBLICANNOUNCEMENT_EXPORT
        {
            get
            {
                // The export action for announcements.
                return GetValue(OperatorLimit.LIMIT_SYSTEM_PUBLICANNOUNCEMENT_EXPORT);
            }
        }

        /// <summary>
        /// 业态管理
        /// </summary>
        public static bool LIMIT_BASE_SALETYPE
        {
            get
            {
                // This base key heads a family whose edit and create actions use the MOD and NEW
                // suffixes.
                return GetValue(OperatorLimit.LIMIT_BASE_SALETYPE);
            }
        }

        /// <summary>
        /// 业态管理-新增权限
        /// </summary>
        public static bool LIMIT_BASE_SALETYPE_NEW
        {
            get
            {
                // The create action here is named NEW, where other families use ADD.
                return GetValue(OperatorLimit.LIMIT_BASE_SALETYPE_NEW);
            }
        }

        /// <summary>
        /// 业态管理-修改权限
        /// </summary>
        public static bool LIMIT_BASE_SALETYPE_MOD
        {
            get
            {
                // The edit action here is named MOD.
                return GetValue(OperatorLimit.LIMIT_BASE_SALETYPE_MOD);
            }
        }

        /// <summary>
        /// 业态管理-删除权限
        /// </summary>
        public static bool LIMIT_BASE_SALETYPE_DEL
        {
            get
            {
                // The delete action uses DEL.
                return GetValue(OperatorLimit.LIMIT_BASE_SALETYPE_DEL);
            }
        }

        /// <summary>
        /// 业态管理-打印权限
        /// </summary>
        public static bool LIMIT_BASE_SALETYPE_PRINT
        {
            get
            {
                // The print action for this family.
                return GetValue(OperatorLimit.LIMIT_BASE_SALETYPE_PRINT);
            }
        }

        /// <summary>
        /// 业态管理-导出权限
        /// </summary>
        public static bool LIMIT_BASE_SALETYPE_EXPORT
        {
            get
            {
                // The export action for this family.
                return GetValue(OperatorLimit.LIMIT_BASE_SALETYPE_EXPORT);
            }
        }

        /// <summary>
        /// 业态统计
        /// </summary>
        public static bool LIMIT_SALETYPE_STAT
        {
            get
            {
                // The statistics key has a separate stem, SALETYPE_STAT, from the management keys
                // above, so management rights do not carry over to it here.
                return GetValue(OperatorLimit.LIMIT_SALETYPE_STAT);
            }
        }


        /// <summary>
        /// 业态统计-打印权限
        /// </summary>
        public static bool LIMIT_SALETYPE_STAT_PRINT
        {
            get
            {
                // The print member of the statistics keys.
                return GetValue(OperatorLimit.LIMIT_SALETYPE_STAT_PRINT);
            }
        }

        /// <summary>
        /// 业态统计-导出权限
        /// </summary>
        public static bool LIMIT_SALETYPE_STAT_EXPORT
        {
            get
            {
                // The export member of the statistics keys.
                return GetValue(OperatorLimit.LIMIT_SALETYPE_STAT_EXPORT);
            }
        }

        /// <summary>
        /// 会员管理-积分清零
        /// </summary>
        public static bool LIMIT_VIP_SCORE_CLEARING
        {
            get
            {
                // A standalone key for clearing member scores.
                return GetValue(OperatorLimit.LIMIT_VIP_SCORE_CLEARING);
            }
        }

        /// <summary>
        /// 购进订单查询权限
        /// </summary>
        public static bool SALE_ORDER_BUYQUERY
        {
            get
            {
                // This key and its two siblings start with SALE_ORDER_ and have no LIMIT_ prefix;
                // use the names as they stand.
                return GetValue(OperatorLimit.SALE_ORDER_BUYQUERY);
            }
        }

        /// <summary>
        /// 购进订单查询权限打印
        /// </summary>
        public static bool SALE_ORDER_BUYQUERY_PRINT
        {
            get
            {
                // The print action for this query.
                return GetValue(OperatorLimit.SALE_ORDER_BUYQUERY_PRINT);
            }
        }

        /// <summary>
        /// 购进订单查询权限导出
        /// </summary>
        public static bool SALE_ORDER_BUYQUERY_EXPORT
        {
            get
            {
                // The export action for this query.
                return GetValue(OperatorLimit.SALE_ORDER_BUYQUERY_EXPORT);
            }
        }

        /// <summary>
        /// 会员短信模板
        /// </summary>
        public static bool LIMIT_VIPSMSTEMPLATE
        {
            get
            {
                // A standalone key with no action siblings.
                return GetValue(OperatorLimit.LIMIT_VIPSMSTEMPLATE);
            }
        }

        /// <summary>
        /// 销售定价策略-查询
        /// </summary>
        public static bool LIMIT_SALEPRICETACTICS_QUERY
        {
            get
            {
                // The sale price tactics query key. Viewing and setting are two keys, so read-only
                // access is possible.
                return GetValue(OperatorLimit.LIMIT_SALEPRICETACTICS_QUERY);
            }
        }

        /// <summary>
        /// 销售定价策略-设置
        /// </summary>
        public static bool LIMIT_SALEPRICETACTICS_MODIFY
        {
            get
            {
                // The setting action uses the MODIFY suffix.
                return GetValue(OperatorLimit.LIMIT_SALEPRICETACTICS_MODIFY);
            }
        }

        /// <summary>
        /// 采购价格策略-查询
        /// </summary>
        public static bool LIMIT_BUYPRICETACTICS_QUERY
        {
            get
            {
                // The buy price tactics mirror the sale pair with keys of their own.
                return GetValue(OperatorLimit.LIMIT_BUYPRICETACTICS_QUERY);
            }
        }

        /// <summary>
        /// 采购价格策略-设置
        /// </summary>
        public static bool LIMIT_BUYPRICETACTICS_MODIFY
        {
            get
            {
                // The buy-side setting key.
                return GetValue(OperatorLimit.LIMIT_BUYPRICETACTICS_MODIFY);
            }
        }

        /// <summary>
        /// 品牌商品管理
        /// </summary>
        public static bool LIMIT_BASE_LANVATOCOMMODITY
        {
            get
            {
                // This base key has NEW, MOD, DEL, PRINT and EXPORT siblings, the same suffix set
                // as the sale type management family.
                return GetValue(OperatorLimit.LIMIT_BASE_LANVATOCOMMODITY);
            }
        }

        /// <summary>
        /// 品牌商品管理-新增权限
        /// </summary>
        public static bool LIMIT_BASE_LANVATOCOMMODITY_NEW
        {
            get
            {
                // The create action, suffixed NEW.
                return GetValue(OperatorLimit.LIMIT_BASE_LANVATOCOMMODITY_NEW);
            }
        }

        /// <summary>
        /// 品牌商品管理-修改权限
        /// </summary>
        public static bool LIMIT_BASE_LANVATOCOMMODITY_MOD
        {
            get
            {
                // The edit action, suffixed MOD.
                return GetValue(OperatorLimit.LIMIT_BASE_LANVATOCOMMODITY_MOD);
            }
        }

        /// <summary>
        /// 品牌商品管理-删除权限
        /// </summary>
        public static bool LIMIT_BASE_LANVATOCOMMODITY_DEL
        {
            get
            {
                // The delete action, suffixed DEL.
                return GetValue(OperatorLimit.LIMIT_BASE_LANVATOCOMMODITY_DEL);
            }
        }

        /// <summary>
        /// 品牌商品管理-打印权限
        /// </summary>
        public static bool LIMIT_BASE_LANVATOCOMMODITY_PRINT
        {
            get
            {
                // The print action.
                return GetValue(OperatorLimit.LIMIT_BASE_LANVATOCOMMODITY_PRINT);
            }
        }

        /// <summary>
        /// 品牌商品管理-导出权限
        /// </summary>
        public static bool LIMIT_BASE_LANVATOCOMMODITY_EXPORT
        {
            get
            {
                // The export action.
                return GetValue(OperatorLimit.LIMIT_BASE_LANVATOCOMMODITY_EXPORT);
            }
        }

        /// <summary>
        /// 优惠券进货
        /// </summary>
        public static bool LIMIT_COUPON_INBILL
        {
            get
            {
                // This base key opens the first of four coupon bill families. Each family has
                // eight keys: the base plus VCHPASS, VCHTYPE, PRINT, EXPORT, MODIFY, QUERY and
                // DELETE.
                return GetValue(OperatorLimit.LIMIT_COUPON_INBILL);
            }
        }

        /// <summary>
        /// 优惠券进货凭证审核
        /// </summary>
        public static bool LIMIT_COUPON_INBILL_VCHPASS
        {
            get
            {
                // The audit key is independent of the base inbound key; the caller tests both if
                // both are needed.
                return GetValue(OperatorLimit.LIMIT_COUPON_INBILL_VCHPASS);
            }
        }

        /// <summary>
        /// 优惠券进货入账
        /// </summary>
        public static bool LIMIT_COUPON_INBILL_VCHTYPE
        {
            get
            {
                // The posting key, suffixed VCHTYPE.
                return GetValue(OperatorLimit.LIMIT_COUPON_INBILL_VCHTYPE);
            }
        }

        /// <summary>
        /// 优惠券进货打印
        /// </summary>
        public static bool LIMIT_COUPON_INBILL_PRINT
        {
            get
            {
                // The inbound print key.
                return GetValue(OperatorLimit.LIMIT_COUPON_INBILL_PRINT);
            }
        }

        /// <summary>
        /// 优惠券进货导出
        /// </summary>
        public static bool LIMIT_COUPON_INBILL_EXPORT
        {
            get
            {
                // The inbound export key.
                return GetValue(OperatorLimit.LIMIT_COUPON_INBILL_EXPORT);
            }
        }

        /// <summary>
        /// 优惠券进货修改
        /// </summary>
        public static bool LIMIT_COUPON_INBILL_MODIFY
        {
            get
            {
                // Coupon families use MODIFY for edit.
                return GetValue(OperatorLimit.LIMIT_COUPON_INBILL_MODIFY);
            }
        }

        /// <summary>
        /// 优惠券进货查询
        /// </summary>
        public static bool LIMIT_COUPON_INBILL_QUERY
        {
            get
            {
                // The inbound query key.
                return GetValue(OperatorLimit.LIMIT_COUPON_INBILL_QUERY);
            }
        }

        /// <summary>
        /// 优惠券进货删除
        /// </summary>
        public static bool LIMIT_COUPON_INBILL_DELETE
        {
            get
            {
                // Coupon families use DELETE, not DEL.
                return GetValue(OperatorLimit.LIMIT_COUPON_INBILL_DELETE);
            }
        }

        /// <summary>
        /// 优惠券出货
        /// </summary>
        public static bool LIMIT_COUPON_OUTBILL
        {
            get
            {
                // The outbound family repeats the eight-key shape of the inbound one, with every
                // key distinct.
                return GetValue(OperatorLimit.LIMIT_COUPON_OUTBILL);
            }
        }

        /// <summary>
        /// 优惠券出货凭证审核
        /// </summary>
        public static bool LIMIT_COUPON_OUTBILL_VCHPASS
        {
            get
            {
                // The outbound audit key.
                return GetValue(OperatorLimit.LIMIT_COUPON_OUTBILL_VCHPASS);
            }
        }

        /// <summary>
        /// 优惠券出货入账
        /// </summary>
        public static bool LIMIT_COUPON_OUTBILL_VCHTYPE
        {
            get
            {
                // The outbound posting key.
                return GetValue(OperatorLimit.LIMIT_COUPON_OUTBILL_VCHTYPE);
            }
        }

        /// <summary>
        /// 优惠券出货打印
        /// </summary>
        public static bool LIMIT_COUPON_OUTBILL_PRINT
        {
            get
            {
                // The outbound print key.
                return GetValue(OperatorLimit.LIMIT_COUPON_OUTBILL_PRINT);
            }
        }

        /// <summary>
        /// 优惠券出货导出
        /// </summary>
        public static bool LIMIT_COUPON_OUTBILL_EXPORT
        {
            get
            {
                // The outbound export key.
                return GetValue(OperatorLimit.LIMIT_COUPON_OUTBILL_EXPORT);
            }
        }

        /// <summary>
        /// 优惠券出货修改
        /// </summary>
        public static bool LIMIT_COUPON_OUTBILL_MODIFY
        {
            get
            {
                // The outbound edit key.
                return GetValue(OperatorLimit.LIMIT_COUPON_OUTBILL_MODIFY);
            }
        }

        /// <summary>
        /// 优惠券出货查询
        /// </summary>
        public static bool LIMIT_COUPON_OUTBILL_QUERY
        {
            get
            {
                // The outbound query key.
                return GetValue(OperatorLimit.LIMIT_COUPON_OUTBILL_QUERY);
            }
        }

        /// <summary>
        /// 优惠券出货删除
        /// </summary>
        public static bool LIMIT_COUPON_OUTBILL_DELETE
        {
            get
            {
                // The outbound delete key.
                return GetValue(OperatorLimit.LIMIT_COUPON_OUTBILL_DELETE);
            }
        }

        /// <summary>
        /// 优惠券领用
        /// </summary>
        public static bool LIMIT_COUPON_ALLOTBILL
        {
            get
            {
                // This is the third coupon family, again with eight separate keys.
                return GetValue(OperatorLimit.LIMIT_COUPON_ALLOTBILL);
            }
        }

        /// <summary>
        /// 优惠券领用凭证审核
        /// </summary>
        public static bool LIMIT_COUPON_ALLOTBILL_VCHPASS
        {
            get
            {
                // The allot audit key.
                return GetValue(OperatorLimit.LIMIT_COUPON_ALLOTBILL_VCHPASS);
            }
        }

        /// <summary>
        /// 优惠券领用入账
        /// </summary>
        public static bool LIMIT_COUPON_ALLOTBILL_VCHTYPE
        {
            get
            {
                // The allot posting key.
                return GetValue(OperatorLimit.LIMIT_COUPON_ALLOTBILL_VCHTYPE);
            }
        }

        /// <summary>
        /// 优惠券领用打印
        /// </summary>
        public static bool LIMIT_COUPON_ALLOTBILL_PRINT
        {
            get
            {
                // The allot print key.
                return GetValue(OperatorLimit.LIMIT_COUPON_ALLOTBILL_PRINT);
            }
        }

        /// <summary>
        /// 优惠券领用导出
        /// </summary>
        public static bool LIMIT_COUPON_ALLOTBILL_EXPORT
        {
            get
            {
                // The allot export key.
                return GetValue(OperatorLimit.LIMIT_COUPON_ALLOTBILL_EXPORT);
            }
        }

        /// <summary>
        /// 优惠券领用修改
        /// </summary>
        public static bool LIMIT_COUPON_ALLOTBILL_MODIFY
        {
            get
            {
                // The allot edit key.
                return GetValue(OperatorLimit.LIMIT_COUPON_ALLOTBILL_MODIFY);
            }
        }

        /// <summary>
        /// 优惠券领用查询
        /// </summary>
        public static bool LIMIT_COUPON_ALLOTBILL_QUERY
        {
            get
            {
                // The allot query key.
                return GetValue(OperatorLimit.LIMIT_COUPON_ALLOTBILL_QUERY);
            }
        }

        /// <summary>
        /// 优惠券领用删除
        /// </summary>
        public static bool LIMIT_COUPON_ALLOTBILL_DELETE
        {
            get
            {
                // The allot delete key.
                return GetValue(OperatorLimit.LIMIT_COUPON_ALLOTBILL_DELETE);
            }
        }

        /// <summary>
        /// 优惠券返库
        /// </summary>
        public static bool LIMIT_COUPON_BACKBILL
        {
            get
            {
                // This is the fourth coupon family, again with eight separate keys.
                return GetValue(OperatorLimit.LIMIT_COUPON_BACKBILL);
            }
        }

        /// <summary>
        /// 优惠券返库凭证审核
        /// </summary>
        public static bool LIMIT_COUPON_BACKBILL_VCHPASS
        {
            get
            {
                // The return audit key.
                return GetValue(OperatorLimit.LIMIT_COUPON_BACKBILL_VCHPASS);
            }
        }

        /// <summary>
        /// 优惠券返库入账
        /// </summary>
        public static bool LIMIT_COUPON_BACKBILL_VCHTYPE
        {
            get
            {
                // The return posting key.
                return GetValue(OperatorLimit.LIMIT_COUPON_BACKBILL_VCHTYPE);
            }
        }

        /// <summary>
        /// 优惠券返库打印
        /// </summary>
        public static bool LIMIT_COUPON_BACKBILL_PRINT
        {
            get
            {
                // The return print key.
                return GetValue(OperatorLimit.LIMIT_COUPON_BACKBILL_PRINT);
            }
        }

        /// <summary>
        /// 优惠券返库导出
        /// </summary>
        public static bool LIMIT_COUPON_BACKBILL_EXPORT
        {
            get
            {
                // The return export key.
                return GetValue(OperatorLimit.LIMIT_COUPON_BACKBILL_EXPORT);
            }
        }

        /// <summary>
        /// 优惠券返库导修改
        /// </summary>
        public static bool LIMIT_COUPON_BACKBILL_MODIFY
        {
            get
            {
                // Its summary mentions export, but the key passed is the MODIFY one; go by the
                // key.
                return GetValue(OperatorLimit.LIMIT_COUPON_BACKBILL_MODIFY);
            }
        }

        /// <summary>
        /// 优惠券返库查询
        /// </summary>
        public static bool LIMIT_COUPON_BACKBILL_QUERY
        {
            get
            {
                // The return query key.
                return GetValue(OperatorLimit.LIMIT_COUPON_BACKBILL_QUERY);
            }
        }

        /// <summary>
        /// 优惠券返库删除
        /// </summary>
        public static bool LIMIT_COUPON_BACKBILL_DELETE
        {
            get
            {
                // The return delete key.
                return GetValue(OperatorLimit.LIMIT_COUPON_BACKBILL_DELETE);
            }
        }

        /// <summary>
        /// 优惠券明细查询
        /// </summary>
        public static bool LIMIT_COUPON_DETAILS_QUERY
        {
            get
            {
                // The coupon detail report uses the query/print/export trio, not the eight-key
                // bill shape.
                return GetValue(OperatorLimit.LIMIT_COUPON_DETAILS_QUERY);
            }
        }

        /// <summary>
        /// 优惠券明细打印
        /// </summary>
        public static bool LIMIT_COUPON_DETAILS_PRINT
        {
            get
            {
                // The print member of the coupon detail trio.
                return GetValue(OperatorLimit.LIMIT_COUPON_DETAILS_PRINT);
            }
        }

        /// <summary>
        /// 优惠券明细导出
        /// </summary>
        public static bool LIMIT_COUPON_DETAILS_EXPORT
        {
            get
            {
                // The export member of the coupon detail trio.
                return GetValue(OperatorLimit.LIMIT_COUPON_DETAILS_EXPORT);
            }
        }

        /// <summary>
        /// 优惠券轨迹
        /// </summary>
        public static bool LIMIT_COUPON_TRACKS
        {
            get
            {
                // This tracks key stands alone with no action siblings. Like every property here,
                // it returns GetValue's answer for its one key.
                return GetValue(OperatorLimit.LIMIT_COUPON_TRACKS);
            }
        }
        #endregion
    }
}
