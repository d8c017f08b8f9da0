/*
 * Exposes a set of read-only static boolean properties. Each property returns the result of
 * GetValue for the OperatorLimit member with exactly the same name as the property. No property
 * stores a value or has a setter, so every read makes a fresh GetValue call and reports whatever
 * that call returns at that moment. The properties share no state with one another and need no
 * call order. Where one flag looks like a parent of others (a base query key beside its add, edit
 * and delete keys), nothing here links them, so any combined check must be written by the caller.
 */
using Galbenia.Windows.Common;
using CarpaServer.Common.Proxy;

namespace CarpaClient
{
    public partial class Limit : IClientCacheConsumer
    {

        /// <summary>
        /// 显示调出类型
        /// </summary>
        public static bool LIMIT_LOAD_AUDITBILL_EXPENSE_HAPPEN_VCHTYPE
        {
            // Every getter in this class has the same shape: no backing field, no setter, and one
            // GetValue call. The OperatorLimit member it passes is spelled exactly like the
            // property. Renaming the property or the key on its own breaks that pairing or stops
            // callers from compiling, so rename both together.
            get { return GetValue(OperatorLimit.LIMIT_LOAD_AUDITBILL_EXPENSE_HAPPEN_VCHTYPE); }
        }

        /// <summary>
        /// 显示费用分摊单
        /// </summary>
        public static bool LIMIT_LOAD_AUDITBILL_EXPENSE_ALLOCATE_VCHTYPE
        {
            // Reads a different key from the expense-happen flag above, so either one can be true
            // while the other is false. A screen that offers both bill kinds has to test each
            // flag, not infer one from the other.
            get { return GetValue(OperatorLimit.LIMIT_LOAD_AUDITBILL_EXPENSE_ALLOCATE_VCHTYPE); }
        }


        /// <summary>
        /// 显示活动列表
        /// </summary>
        public static bool LIMIT_LOAD_AUDITBILL_ADVANTAGE_VCHTYPE
        {
            // Evaluated on every access. A loop that reads this flag once per row makes one
            // GetValue call per row. Reading it once before the loop makes a single call and uses
            // that answer for the whole pass.
            get { return GetValue(OperatorLimit.LIMIT_LOAD_AUDITBILL_ADVANTAGE_VCHTYPE); }
        }

         /// <summary>
        /// 显示调价单
        /// </summary>
        public static bool LIMIT_LOAD_AUDITBILL_PRICEPROTECT_VCHTYPE
        {
            // This key is separate from LIMIT_PRICEPROTECT_GET, LIMIT_GETPRICEPROTECT_VCHPASS and
            // LIMIT_LOAD_AUDITBILL_GET_PRICEPROTECT_VCHTYPE further down. Each of the four getters
            // reads only its own OperatorLimit member.
            get { return GetValue(OperatorLimit.LIMIT_LOAD_AUDITBILL_PRICEPROTECT_VCHTYPE); }
        }

        /// <summary>
        /// 活动领取 FrmAdvantageGetChose
        /// </summary>
        public static bool LIMIT_LOAD_AUDITBILL_ADVANTAGE_GET_VCHTYPE
        {
            // The _GET_ segment is what separates this key from
            // LIMIT_LOAD_AUDITBILL_ADVANTAGE_VCHTYPE. The two are independent GetValue lookups,
            // and either may be true without the other.
            get { return GetValue(OperatorLimit.LIMIT_LOAD_AUDITBILL_ADVANTAGE_GET_VCHTYPE); }
        }

        

        /// <summary>
        /// 显示登帐
        /// </summary>
        public static bool LIMIT_ADVANTAGE_GET_VCHPASS
        {
            // Has no setter, so code that needs this flag true, such as a test, depends entirely
            // on what GetValue returns for LIMIT_ADVANTAGE_GET_VCHPASS.
            get { return GetValue(OperatorLimit.LIMIT_ADVANTAGE_GET_VCHPASS); }
        }

        /// <summary>
        /// 开票查看
        /// 发票查询由权限LIMIT_INVOICE_VIEW限制。
        /// </summary>
        public static bool LIMIT_INVOICE_VIEW
        {
            // Does not combine with LIMIT_INVOICE_EDIT or LIMIT_INVOICE_ADMIN_EDIT. Holding either
            // of those keys does not make this getter return true.
            get { return GetValue(OperatorLimit.LIMIT_INVOICE_VIEW); }
        }
        /// <summary>
        /// 发票编辑
        /// </summary>
        public static bool LIMIT_INVOICE_EDIT
        {
            // Passes its own key only. Its result does not depend on LIMIT_INVOICE_VIEW, so a
            // caller can get true here while the view flag is false.
            get { return GetValue(OperatorLimit.LIMIT_INVOICE_EDIT); }
        }

        /// <summary>
        /// 库存迁移
        /// </summary>
        public static bool LIMIT_MOVEDATA
        {
            // The general MOVEDATA key and the per-kind keys that follow are read one by one. The
            // per-kind keys are PTYPE, BTYPE1, BTYPE2, ETYPE, KTYPE, BANK, INCOME, EXPENSE and
            // FIXED, plus LIMIT_MOVEDATA_DTYPE further down. This getter does not gate them, so a
            // caller that wants "general and specific" must AND the two results itself.
            get { return GetValue(OperatorLimit.LIMIT_MOVEDATA); }
        }

        /// <summary>
        /// 商品方案迁移
        /// </summary>
        public static bool LIMIT_MOVEDATA_PTYPE
        {
            // Independent of the general LIMIT_MOVEDATA result, as are the sibling MOVEDATA
            // getters below.
            get { return GetValue(OperatorLimit.LIMIT_MOVEDATA_PTYPE); }
        }

        /// <summary>
        /// 客户方案迁移
        /// </summary>
        public static bool LIMIT_MOVEDATA_BTYPE1
        {
            // The trailing digit is part of both the property name and the OperatorLimit member.
            // BTYPE1 and BTYPE2 are two distinct keys, and each must keep its digit on both sides.
            get { return GetValue(OperatorLimit.LIMIT_MOVEDATA_BTYPE1); }
        }

        /// <summary>
        /// 供应商方案迁移
        /// </summary>
        public static bool LIMIT_MOVEDATA_BTYPE2
        {
            // Reads the BTYPE2 key. A caller that handles both business kinds checks this and
            // LIMIT_MOVEDATA_BTYPE1 separately.
            get { return GetValue(OperatorLimit.LIMIT_MOVEDATA_BTYPE2); }
        }

        /// <summary>
        /// 职员方案迁移
        /// </summary>
        public static bool LIMIT_MOVEDATA_ETYPE
        {
            get { return GetValue(OperatorLimit.LIMIT_MOVEDATA_ETYPE); }
        }

        /// <summary>
        /// 仓库方案迁移
        /// </summary>
        public static bool LIMIT_MOVEDATA_KTYPE
        {
            // Same pattern as the other MOVEDATA getters: one lookup with no side effects, so
            // reading it in any order relative to its siblings gives the same results.
            get { return GetValue(OperatorLimit.LIMIT_MOVEDATA_KTYPE); }
        }

         /// <summary>
        /// 账户方案迁移
        /// </summary>
        public static bool LIMIT_MOVEDATA_BANK
        {
            get { return GetValue(OperatorLimit.LIMIT_MOVEDATA_BANK); }
        }

        /// <summary>
        /// 收入类型迁移
        /// </summary>
        public static bool LIMIT_MOVEDATA_INCOME
        {
            // LIMIT_MOVEDATA_INCOME and LIMIT_MOVEDATA_EXPENSE are separate keys, so income and
            // expense moves can be allowed or refused independently.
            get { return GetValue(OperatorLimit.LIMIT_MOVEDATA_INCOME); }
        }

        /// <summary>
        /// 支出类型迁移
        /// </summary>
        public static bool LIMIT_MOVEDATA_EXPENSE
        {
            get { return GetValue(OperatorLimit.LIMIT_MOVEDATA_EXPENSE); }
        }

        /// <summary>
        /// 固定资产类型迁移
        /// </summary>
        public static bool LIMIT_MOVEDATA_FIXED
        {
            // Last of the contiguous MOVEDATA getters. The department variant,
            // LIMIT_MOVEDATA_DTYPE, sits in its own region lower down but follows the same one-key
            // rule.
            get { return GetValue(OperatorLimit.LIMIT_MOVEDATA_FIXED); }
        }

        /// <summary>
        /// 单据审核查询
        /// </summary>
        public static bool LIMIT_AUDITING_QUERY
        {
            // Query and set are two keys. A true result here says nothing about
            // LIMIT_AUDITING_SET, and the reverse holds too.
            get { return GetValue(OperatorLimit.LIMIT_AUDITING_QUERY); }
        }

        /// <summary>
        /// 单据审核设置
        /// </summary>
        public static bool LIMIT_AUDITING_SET
        {
            // Independent of LIMIT_AUDITING_QUERY. A caller that opens a settings screen only
            // after a query screen must test both.
            get { return GetValue(OperatorLimit.LIMIT_AUDITING_SET); }
        }


        /// <summary>
        /// 批量录入商品串号
        /// </summary>
        public static bool LIMIT_MUTI_GOODS_SEAL
        {
            // The property and key both use the name LIMIT_MUTI_GOODS_SEAL as written. Any
            // reference to this flag must use that exact spelling.
            get { return GetValue(OperatorLimit.LIMIT_MUTI_GOODS_SEAL); }
        }

        /// <summary>
        /// 显示调价登帐
        /// </summary>
        public static bool LIMIT_PRICEPROTECT_GET
        {
            // One of several price-protect keys in this class. It returns only its own lookup and
            // is not derived from the LOAD_AUDITBILL or VCHPASS variants.
            get { return GetValue(OperatorLimit.LIMIT_PRICEPROTECT_GET); }
        }

        /// <summary>
        /// 管理员编辑发票
        /// 对Invoice的修改由权限LIMIT_INVOICE_ADMIN_EDIT,对Invoice的删除由权限LIMIT_INVOICE_EDIT
        /// 限制，两个权限之间不能交叉，否则会导致开票操作界面不能保存发票。
        /// </summary>
        public static bool LIMIT_INVOICE_ADMIN_EDIT
        {
            // Returns only the LIMIT_INVOICE_ADMIN_EDIT lookup. Because LIMIT_INVOICE_EDIT is a
            // separate getter, code that needs to know about both modify and delete reads two
            // properties.
            get { return GetValue(OperatorLimit.LIMIT_INVOICE_ADMIN_EDIT); }
        }

        #region 商品库存调拨权限
        /// <summary>
        /// 商品库存调拨-可售商品列表
        /// </summary>
        public static bool LIMIT_SALABLE_PTYPE
        {
            // Salable and unsalable are two separate keys, not one flag and its negation. Both can
            // be true, or both false, at the same time.
            get { return GetValue(OperatorLimit.LIMIT_SALABLE_PTYPE); }
        }

        /// <summary>
        /// 商品库存调拨-不可售商品列表
        /// </summary>
        public static bool LIMIT_UNSALABLE_PTYPE
        {
            // Not computed as the opposite of LIMIT_SALABLE_PTYPE. Code that shows one list or the
            // other has to choose a rule when both flags agree.
            get { return GetValue(OperatorLimit.LIMIT_UNSALABLE_PTYPE); }
        }

        /// <summary>
        /// 查询商品串号库存调拨单（入库)
        /// </summary>
        public static bool LIMIT_GOOGSLOCAL_IN_VCHTYPE
        {
            // Both the GOOGSLOCAL and GOODSLOCAL prefixes occur in this class. Each property uses
            // the same prefix as its own key, so a text search for one prefix finds only part of
            // the stock-transfer flags.
            get { return GetValue(OperatorLimit.LIMIT_GOOGSLOCAL_IN_VCHTYPE); }
        }

        /// <summary>
        /// 查询商品串号库存调拨单（出库)
        /// </summary>
        public static bool LIMIT_GOOGSLOCAL_OUT_VCHTYPE
        {
            // The IN, OUT and CHANGE query keys each have a matching _VCH_PASS key further down.
            // This getter reads only the query key.
            get { return GetValue(OperatorLimit.LIMIT_GOOGSLOCAL_OUT_VCHTYPE); }
        }

        /// <summary>
        /// 查询商品串号库存调拨单（串号转换)
        /// </summary>
        public static bool LIMIT_GOOGSLOCAL_CHANGE_VCHTYPE
        {
            // Independent of the IN and OUT variants. A screen listing all three bill kinds checks
            // three properties.
            get { return GetValue(OperatorLimit.LIMIT_GOOGSLOCAL_CHANGE_VCHTYPE); }
        }

        /// <summary>
        /// 商品串号调拨记录查询
        /// </summary>
        public static bool LIMIT_GOODSLOCAL_GOODSBILL_QUERY
        {
            // Goods-based and bill-based record queries, LIMIT_GOODSLOCAL_GOODSBILL_QUERY and
            // LIMIT_GOODSLOCAL_LOCALBILL_QUERY, are separate lookups.
            get { return GetValue(OperatorLimit.LIMIT_GOODSLOCAL_GOODSBILL_QUERY); }
        }

        /// <summary>
        /// 单据串号调拨记录查询
        /// </summary>
        public static bool LIMIT_GOODSLOCAL_LOCALBILL_QUERY
        {
            get { return GetValue(OperatorLimit.LIMIT_GOODSLOCAL_LOCALBILL_QUERY); }
        }

        /// <summary>
        /// 智能串号调拨方案检查
        /// </summary>
        public static bool LIMIT_GOODSLOCAL_DISTRIBUTING_QUERY
        {
            // Reads a single key and has no dependency on the other GOODSLOCAL query flags.
            get { return GetValue(OperatorLimit.LIMIT_GOODSLOCAL_DISTRIBUTING_QUERY); }
        }

        /// <summary>
        /// 出入库-检查
        /// </summary>
        public static bool LIMIT_GOODSLOCAL_CHECK
        {
            // Last key in the stock-transfer region. Like the rest, it is evaluated each time it
            // is read.
            get { return GetValue(OperatorLimit.LIMIT_GOODSLOCAL_CHECK); }
        }
        #endregion

        #region 续费管理

        /// <summary>
        /// 续费管理-查询
        /// </summary>
        public static bool LIMIT_LTYPE_BASE
        {
            // Base entry of the LTYPE_BASE family. That family has seven keys: BASE, EDIT, ADDNEW,
            // ADDSORT, STOP, DELETE and PRINT. This one does not gate the six action keys, so a
            // caller can get true for LIMIT_LTYPE_BASE_DELETE while this returns false.
            get { return GetValue(OperatorLimit.LIMIT_LTYPE_BASE); }
        }

        /// <summary>
        /// 续费管理-编辑
        /// </summary>
        public static bool LIMIT_LTYPE_BASE_EDIT
        {
            // An action key in the LTYPE_BASE family. Its result does not require LIMIT_LTYPE_BASE
            // to be true.
            get { return GetValue(OperatorLimit.LIMIT_LTYPE_BASE_EDIT); }
        }

        /// <summary>
        /// 续费管理-新增
        /// </summary>
        public static bool LIMIT_LTYPE_BASE_ADDNEW
        {
            // Add and edit are separate keys in this family. Granting one does not imply the
            // other.
            get { return GetValue(OperatorLimit.LIMIT_LTYPE_BASE_ADDNEW); }
        }

        /// <summary>
        /// 续费管理-调整类型归类
        /// </summary>
        public static bool LIMIT_LTYPE_BASE_ADDSORT
        {
            get { return GetValue(OperatorLimit.LIMIT_LTYPE_BASE_ADDSORT); }
        }

        /// <summary>
        /// 续费管理-停用启用类型
        /// </summary>
        public static bool LIMIT_LTYPE_BASE_STOP
        {
            // Stop and start share one key here, so the flag cannot tell the two directions apart.
            get { return GetValue(OperatorLimit.LIMIT_LTYPE_BASE_STOP); }
        }

        /// <summary>
        /// 续费管理-删除
        /// </summary>
        public static bool LIMIT_LTYPE_BASE_DELETE
        {
            // Read on its own. A delete path that should also require the base query flag must
            // test LIMIT_LTYPE_BASE too.
            get { return GetValue(OperatorLimit.LIMIT_LTYPE_BASE_DELETE); }
        }

        /// <summary>
        /// 续费管理-预览打印
        /// </summary>
        public static bool LIMIT_LTYPE_BASE_PRINT
        {
            // Final key of the LTYPE_BASE family. Preview and print share this one flag.
            get { return GetValue(OperatorLimit.LIMIT_LTYPE_BASE_PRINT); }
        }
        /// <summary>
        /// 进入链接赠品结算窗口
        /// </summary>
        public static bool LIMIT_GIVEME_LINK_VCHBILL
        {
            // Placed in the renewal region but shares no key prefix with the LTYPE_BASE getters.
            // It reads LIMIT_GIVEME_LINK_VCHBILL only.
            get { return GetValue(OperatorLimit.LIMIT_GIVEME_LINK_VCHBILL); }
        }
        /// <summary>
        /// 促销搭送结算
        /// </summary>
        public static bool LIMIT_SALEANDGIVE_BILL
        {
            // Independent of LIMIT_BUYANDGIVEME_BILL. The two settlement kinds are controlled by
            // different keys.
            get { return GetValue(OperatorLimit.LIMIT_SALEANDGIVE_BILL); }
        }
        /// <summary>
        /// 购物返券结算
        /// </summary>
        public static bool LIMIT_BUYANDGIVEME_BILL
        {
            // Same single-lookup behavior as its neighbors. It is listed before the region's
            // closing marker.
            get { return GetValue(OperatorLimit.LIMIT_BUYANDGIVEME_BILL); }
        }
        #endregion END

        /// <summary>
        /// 财务接口
        /// </summary>
        public static bool LIMIT_ACCOUNT_INTERFACE
        {
            get
            {
                // Multi-line braces only; the behavior is identical to the one-line getters, a
                // single GetValue call on each read.
                return GetValue(OperatorLimit.LIMIT_ACCOUNT_INTERFACE);
            }
        }

        /// <summary>
        /// 财务接口：查询
        /// </summary>
        public static bool LIMIT_ACCOUNT_INTERFACE_QUERY
        {
            // Does not require LIMIT_ACCOUNT_INTERFACE to be true. Callers that treat the
            // interface flag as a master switch must AND the two results.
            get { return GetValue(OperatorLimit.LIMIT_ACCOUNT_INTERFACE_QUERY); }
        }

        /// <summary>
        /// 财务接口：导入导出
        /// </summary>
        public static bool LIMIT_ACCOUNT_INTERFACE_FILE_DOWNLOAD
        {
            // One key covers both import and export, so this flag cannot allow one direction and
            // refuse the other.
            get { return GetValue(OperatorLimit.LIMIT_ACCOUNT_INTERFACE_FILE_DOWNLOAD); }
        }

        /// <summary>
        ///业务员借出串号查询
        /// </summary>
        public static bool LIMIT_BORROWLENDSERIAL_SEARCH
        {
            // Reads LIMIT_BORROWLENDSERIAL_SEARCH alone. No other getter in this class refers to
            // it.
            get { return GetValue(OperatorLimit.LIMIT_BORROWLENDSERIAL_SEARCH); }
        }


        #region 商品换货
        /// <summary>
        /// 商品换货
        /// </summary>
        public static bool LIMIT_GOODS_EXCHANGE
        {
            // The goods-exchange region also holds the repair, IP, report and exchange-query keys.
            // Each is still a separate lookup, so the region's grouping has no effect at run time.
            get { return GetValue(OperatorLimit.LIMIT_GOODS_EXCHANGE); }
        }

        /// <summary>
        /// 返修管理
        /// </summary>
        public static bool LIMIT_REPAIR
        {
            // The general repair key does not gate the ENGAGE and DEAL keys below. Each repair
            // getter answers independently.
            get { return GetValue(OperatorLimit.LIMIT_REPAIR); }
        }

        /// <summary>
        ///返修受理
        /// </summary>
        public static bool LIMIT_REPAIR_ENGAGE
        {
            // Accept-stage key. Its query and pass counterparts, LIMIT_REPAIR_ENGAGE_QUERY and
            // LIMIT_REPAIR_ENGAGE_PASS, are separate properties.
            get { return GetValue(OperatorLimit.LIMIT_REPAIR_ENGAGE); }
        }

        /// <summary>
        ///返修受理_查询
        /// </summary>
        public static bool LIMIT_REPAIR_ENGAGE_QUERY
        {
            get { return GetValue(OperatorLimit.LIMIT_REPAIR_ENGAGE_QUERY); }
        }

        /// <summary>
        ///返修处理
        /// </summary>
        public static bool LIMIT_REPAIR_DEAL
        {
            // Handling-stage key. The DEAL family also includes QUERY_PRODUCT, QUERY_MONEY, PASS,
            // PTYPE_SEARCH, AVERAGEPRICE and CHANGE_IFPAY, each read on its own.
            get { return GetValue(OperatorLimit.LIMIT_REPAIR_DEAL); }
        }

        /// <summary>
        ///返修处理_查询退机串号
        /// </summary>
        public static bool LIMIT_REPAIR_DEAL_QUERY_PRODUCT
        {
            // PRODUCT and MONEY queries are two keys, so a caller can allow one kind of lookup and
            // refuse the other.
            get { return GetValue(OperatorLimit.LIMIT_REPAIR_DEAL_QUERY_PRODUCT); }
        }

        /// <summary>
        ///返修处理_查询金额串
        /// </summary>
        public static bool LIMIT_REPAIR_DEAL_QUERY_MONEY
        {
            get { return GetValue(OperatorLimit.LIMIT_REPAIR_DEAL_QUERY_MONEY); }
        }


        /// <summary>
        /// 调出换货退单
        /// </summary>
        public static bool LIMIT_LOAD_AUDITBILL_GOOGS_EXCHANGE_VCHTYPE
        {
            // Uses the GOOGS spelling as it stands, matching its OperatorLimit member exactly.
            get { return GetValue(OperatorLimit.LIMIT_LOAD_AUDITBILL_GOOGS_EXCHANGE_VCHTYPE); }
        }

        /// <summary>
        /// 换货登帐
        /// </summary>
        public static bool LIMIT_GOODS_EXCHANGE_PASS
        {
            // The pass key is independent of LIMIT_GOODS_EXCHANGE. A bill screen may need both to
            // be true before it allows posting.
            get { return GetValue(OperatorLimit.LIMIT_GOODS_EXCHANGE_PASS); }
        }

        /// <summary>
        /// 返修受理登帐
        /// </summary>
        public static bool LIMIT_REPAIR_ENGAGE_PASS
        {
            // Separate from LIMIT_REPAIR_DEAL_PASS. Posting at each repair stage checks its own
            // flag.
            get { return GetValue(OperatorLimit.LIMIT_REPAIR_ENGAGE_PASS); }
        }

        /// <summary>
        /// 返修处理登帐
        /// </summary>
        public static bool LIMIT_REPAIR_DEAL_PASS
        {
            get { return GetValue(OperatorLimit.LIMIT_REPAIR_DEAL_PASS); }
        }


        /// <summary>
        /// 调出分配单(不含职员)
        /// </summary>
        public static bool LIMIT_LOAD_ALLOT_NOEMPLOYEE_VCHTYPE
        {
            // Reads LIMIT_LOAD_ALLOT_NOEMPLOYEE_VCHTYPE only. Nothing in this class provides a
            // with-employee counterpart.
            get { return GetValue(OperatorLimit.LIMIT_LOAD_ALLOT_NOEMPLOYEE_VCHTYPE); }
        }
        /// <summary>
        /// 帐务统计-日结查询权限
        /// </summary>
        public static bool LIMIT_ACCOUNT_CASHBANK_REPORT
        {
            get { return GetValue(OperatorLimit.LIMIT_ACCOUNT_CASHBANK_REPORT); }
        }
        /// <summary>
        /// IP地址定义权限
        /// </summary>
        public static bool LIMIT_DEFINEIP_ADDR
        {
            // Define and clear are two keys. LIMIT_CLEARIP_ADDR can be true while this returns
            // false.
            get { return GetValue(OperatorLimit.LIMIT_DEFINEIP_ADDR); }
        }
        /// <summary>
        /// 清除IP地址定义
        /// </summary>
        public static bool LIMIT_CLEARIP_ADDR
        {
            // Independent of LIMIT_DEFINEIP_ADDR, so a clear action does not need define rights
            // for this getter to return true.
            get { return GetValue(OperatorLimit.LIMIT_CLEARIP_ADDR); }
        }


        /// <summary>
        /// 查询管理员销售日报表
        /// </summary>
        public static bool LIMIT_SALE_DAYREPORT
        {
            get { return GetValue(OperatorLimit.LIMIT_SALE_DAYREPORT); }
        }

        /// <summary>
        /// 换货（查询）
        /// </summary>
        public static bool LIMIT_GOODS_EXCHANGE_QUERY
        {
            // Query key for goods exchange. It does not depend on LIMIT_GOODS_EXCHANGE or
            // LIMIT_GOODS_EXCHANGE_PASS.
            get { return GetValue(OperatorLimit.LIMIT_GOODS_EXCHANGE_QUERY); }
        }

        #endregion

        

        /// <summary>
        /// 入库维护入库单登帐
        /// </summary>
        public static bool LIMIT_GOOGSLOCAL_IN_VCH_PASS
        {
            // Pass counterpart of LIMIT_GOOGSLOCAL_IN_VCHTYPE. Querying and posting in-bills are
            // checked through different properties.
            get { return GetValue(OperatorLimit.LIMIT_GOOGSLOCAL_IN_VCH_PASS); }
        }

        /// <summary>
        /// 出库维护出库单权限
        /// </summary>
        public static bool LIMIT_GOOGSLOCAL_OUT_VCH_PASS
        {
            // Pass counterpart for out-bills. It is read independently of
            // LIMIT_GOOGSLOCAL_OUT_VCHTYPE.
            get { return GetValue(OperatorLimit.LIMIT_GOOGSLOCAL_OUT_VCH_PASS); }
        }

        /// <summary>
        /// 商品串号转换单记账权限
        /// </summary>
        public static bool LIMIT_GOOGSLOCAL_CHANGE_VCH_PASS
        {
            // Completes the IN, OUT and CHANGE pass trio. Each of the three returns only its own
            // lookup.
            get { return GetValue(OperatorLimit.LIMIT_GOOGSLOCAL_CHANGE_VCH_PASS); }
        }

        /// <summary>
        /// 删除月结期结束单据的权限
        /// </summary>
        public static bool LIMIT_MONTH_END_DEL
        {
            // Delete and red-reverse after month end are separate keys, so a caller can allow one
            // without the other.
            get { return GetValue(OperatorLimit.LIMIT_MONTH_END_DEL); }
        }

        /// <summary>
        /// 月结后红冲往期单据的权限
        /// </summary>
        public static bool LIMIT_RED_MONTH_END_BILL
        {
            // Independent of LIMIT_MONTH_END_DEL and LIMIT_MODIFY_REDWORD_BILL. Each of the three
            // month-end related flags is looked up alone.
            get { return GetValue(OperatorLimit.LIMIT_RED_MONTH_END_BILL); }
        }
         /// <summary>
        /// 返修处理要有商品编号的权限
        /// </summary>
        public static bool LIMIT_REPAIR_DEAL_PTYPE_SEARCH
        {
            get { return GetValue(OperatorLimit.LIMIT_REPAIR_DEAL_PTYPE_SEARCH); }
        }
        /// <summary>
        /// 查询员工工资发放情况
        /// </summary>
        public static bool LIMIT_EMPINC_QUERY
        {
            get { return GetValue(OperatorLimit.LIMIT_EMPINC_QUERY); }
        }

        /// <summary>
        /// 调价登帐要有查看权限
        /// </summary>
        public static bool LIMIT_GETPRICEPROTECT_VCHPASS
        {
            // Reads its own key. It does not check LIMIT_PRICEPROTECT_GET, so any requirement that
            // view rights come first must be enforced by the caller.
            get { return GetValue(OperatorLimit.LIMIT_GETPRICEPROTECT_VCHPASS); }
        }
        /// <summary>
        /// 库存预警，调拨
        /// </summary>
        public static bool LIMIT_GOODSSTOCK_DISTRIBUTE
        {
            get { return GetValue(OperatorLimit.LIMIT_GOODSSTOCK_DISTRIBUTE); }
        }
        /// <summary>
        /// 单据审核需要库存权限
        /// </summary>
        public static bool LIMIT_AUDITING_BILL_STOCK
        {
            // Separate from LIMIT_AUDITING_QUERY. An audit screen that also needs stock data
            // checks both properties.
            get { return GetValue(OperatorLimit.LIMIT_AUDITING_BILL_STOCK); }
        }

        /// <summary>
        /// 采购换机
        /// </summary>
        public static bool LIMIT_BUYGOODS_EXCHANGE
        {
            // The purchase-exchange family has four keys: BUYGOODS_EXCHANGE, its _PASS and _QUERY,
            // and LIMIT_LOAD_BUYGOODS_EXCHANGE. Each is read separately.
            get { return GetValue(OperatorLimit.LIMIT_BUYGOODS_EXCHANGE); }
        }
        /// <summary>
        /// 采购换机登帐
        /// </summary>
        public static bool LIMIT_BUYGOODS_EXCHANGE_PASS
        {
            get { return GetValue(OperatorLimit.LIMIT_BUYGOODS_EXCHANGE_PASS); }
        }
        /// <summary>
        /// 采购退（换）货单
        /// </summary>
        public static bool LIMIT_LOAD_BUYGOODS_EXCHANGE
        {
            // The extra blank line inside this property does not affect it. It returns the lookup
            // like every other getter.
            get { return GetValue(OperatorLimit.LIMIT_LOAD_BUYGOODS_EXCHANGE); }

        }
        /// <summary>
        /// 采购换机(查询)
        /// </summary>
        public static bool LIMIT_BUYGOODS_EXCHANGE_QUERY
        {
            // Query key of the purchase-exchange family. It is independent of the edit and pass
            // keys.
            get { return GetValue(OperatorLimit.LIMIT_BUYGOODS_EXCHANGE_QUERY); }
        }

        /// <summary>
        /// 会员卡类型管理
        /// </summary>
        public static bool LIMIT_VIPCARD_TYPE_MANAGE
        {
            // Card-type, auto-discount, card, consume and clear keys are five separate lookups.
            // The overall LIMIT_VIP key is a sixth.
            get { return GetValue(OperatorLimit.LIMIT_VIPCARD_TYPE_MANAGE); }
        }
        /// <summary>
        /// 积分自动折扣管理
        /// </summary>
        public static bool LIMIT_VIPCARD_AUTOZK_MANAGE
        {
            get { return GetValue(OperatorLimit.LIMIT_VIPCARD_AUTOZK_MANAGE); }
        }
        /// <summary>
        /// 会员卡管理
        /// </summary>
        public static bool LIMIT_VIPCARD_MANAGE
        {
            get { return GetValue(OperatorLimit.LIMIT_VIPCARD_MANAGE); }
        }
        /// <summary>
        /// 会员卡消费管理
        /// </summary>
        public static bool LIMIT_VIPCARD_CONSUME_MANAGE
        {
            // Managing consumption and clearing consumption data are separate keys. Holding this
            // one does not allow LIMIT_VIPCARD_CONSUMEDATA_CLEAR.
            get { return GetValue(OperatorLimit.LIMIT_VIPCARD_CONSUME_MANAGE); }
        }
        /// <summary>
        /// 清理会员卡消费管理数据
        /// </summary>
        public static bool LIMIT_VIPCARD_CONSUMEDATA_CLEAR
        {
            get { return GetValue(OperatorLimit.LIMIT_VIPCARD_CONSUMEDATA_CLEAR); }
        }
        /// <summary>
        /// 会员卡系统功能权限
        /// </summary>
        public static bool LIMIT_VIP
        {
            // Not derived from the VIPCARD keys above. A caller that treats this as a master
            // switch must combine it with the specific card flag itself.
            get { return GetValue(OperatorLimit.LIMIT_VIP); }
        }


        /// <summary>
        /// 修改往期红冲单据
        /// </summary>
        public static bool LIMIT_MODIFY_REDWORD_BILL
        {
            get { return GetValue(OperatorLimit.LIMIT_MODIFY_REDWORD_BILL); }
        }

        /// <summary>
        /// 无客户时允许收款
        /// </summary>
        public static bool LIMIT_STOPMONEY_GATHING
        {
            // Returns the LIMIT_STOPMONEY_GATHING lookup under the name as written.
            get { return GetValue(OperatorLimit.LIMIT_STOPMONEY_GATHING); }
        }

        /// <summary>
        /// 已登帐单据修改者
        /// 默认草稿单不允许修改
        /// </summary>
        public static bool LIMIT_DRAFTREADONLY_BILLPASS
        {
            // Reads one key. Whatever GetValue returns is passed on unchanged, with no default
            // applied here.
            get { return GetValue(OperatorLimit.LIMIT_DRAFTREADONLY_BILLPASS); }
        }

        /// <summary>
        /// 账户显示
        /// </summary>
        public static bool LIMIT_ACCOUNT_VISIBLE
        {
            get { return GetValue(OperatorLimit.LIMIT_ACCOUNT_VISIBLE); }
        }

        /// <summary>
        /// 商品条码打印
        /// </summary>
        public static bool LIMIT_BARCODE_PRINT
        {
            // One of three barcode print keys. BARCODE, BARCODES and BARCODEM are distinct
            // OperatorLimit members, each read by its own getter.
            get { return GetValue(OperatorLimit.LIMIT_BARCODE_PRINT); }
        }
        /// <summary>
        /// Separate from LIMIT_BARCODE_PRINT, so that flag being true does not make this one true.
        /// </summary>
        public static bool LIMIT_BARCODES_PRINT
        {
            get { return GetValue(OperatorLimit.LIMIT_BARCODES_PRINT); }
        }
        /// <summary>
        /// The third barcode print key. Like its two neighbors, it is looked up on every read and
        /// has no setter.
        /// </summary>
        public static bool LIMIT_BARCODEM_PRINT
        {
            get { return GetValue(OperatorLimit.LIMIT_BARCODEM_PRINT); }
        }
        /// <summary>
        /// 启用半自动报价单单据
        /// </summary>
        public static bool LIMIT_OUTDATE_PAYHERING
        {
            // Enable, cancel and stop are three keys in the OUTDATE_PAY group. Any subset of them
            // can be true at once.
            get { return GetValue(OperatorLimit.LIMIT_OUTDATE_PAYHERING); }
        }
        /// <summary>
        /// 取消半自动报价单单据
        /// </summary>
        public static bool LIMIT_OUTDATE_PAYCANCEL
        {
            get { return GetValue(OperatorLimit.LIMIT_OUTDATE_PAYCANCEL); }
        }
        /// <summary>
        /// 停用半自动报价单单据
        /// </summary>
        public static bool LIMIT_OUTDATE_PAYSTOP
        {
            // Independent of LIMIT_OUTDATE_PAYHERING. A stop action does not check the enable flag
            // here.
            get { return GetValue(OperatorLimit.LIMIT_OUTDATE_PAYSTOP); }
        }
        /// <summary>
        /// 售后商品有维修单不允许参考成本
        /// </summary>
        public static bool LIMIT_REPAIR_DEAL_AVERAGEPRICE
        {
            get { return GetValue(OperatorLimit.LIMIT_REPAIR_DEAL_AVERAGEPRICE); }
        }
        /// <summary>
        /// 串号转换客户研究开启
        /// </summary>
        public static bool LIMIT_SERIALDEAL_BTYPENOUSE
        {
            // Reads LIMIT_SERIALDEAL_BTYPENOUSE as it stands and returns the lookup directly.
            get { return GetValue(OperatorLimit.LIMIT_SERIALDEAL_BTYPENOUSE); }
        }
        /// <summary>
        /// 调价查询是否包括所有仓库
        /// </summary>
        public static bool LIMIT_ADPRICE_ALLSTOCK
        {
            // A single boolean. Whatever this flag controls has just two states, so the getter
            // cannot express partial scopes.
            get { return GetValue(OperatorLimit.LIMIT_ADPRICE_ALLSTOCK); }
        }
        /// <summary>
        /// 已登帐维修单编辑修改结算情况
        /// </summary>
        public static bool LIMIT_REPAIR_DEAL_CHANGE_IFPAY
        {
            // Another key in the repair DEAL family. It does not require LIMIT_REPAIR_DEAL_PASS to
            // be true.
            get { return GetValue(OperatorLimit.LIMIT_REPAIR_DEAL_CHANGE_IFPAY); }
        }
        /// <summary>
        /// 维修领取单结清验机
        /// </summary>
        public static bool LIMIT_COMPLETE_ASSAY
        {
            get { return GetValue(OperatorLimit.LIMIT_COMPLETE_ASSAY); }
        }

        /// <summary>
        /// 帮修操作（ERP维修界面）
        /// </summary>
        public static bool LIMIT_FIXUP_OPERATE_ERP
        {
            get { return GetValue(OperatorLimit.LIMIT_FIXUP_OPERATE_ERP); }
        }

        /// <summary>
        /// 单据编码设置权限
        /// </summary>
        public static bool LIMIT_BillCode_Config
        {
            // Uses mixed case in both the property and the key. Code that refers to this flag must
            // match that spelling exactly.
            get { return GetValue(OperatorLimit.LIMIT_BillCode_Config); }
        }
        #region 批量设置供应商入库含税价
        /// <summary>
        /// 批量设置供应商入库含税价-查询
        /// </summary>
        public static bool LIMIT_BATCH_GETQUERY
        {
            // The batch group has five keys: GETQUERY, PAYQUERY, PREPRICE, BATCHPRICE_VIEW and
            // BATCHPRICE_MODIFY. Each getter reads its own.
            get { return GetValue(OperatorLimit.LIMIT_BATCH_GETQUERY); }
        }
        /// <summary>
        /// 批量设置供应商含税价-开单价格查询
        /// </summary>
        public static bool LIMIT_BATCH_PAYQUERY
        {
            get { return GetValue(OperatorLimit.LIMIT_BATCH_PAYQUERY); }
        }
        /// <summary>
        /// 批量设置供应商入库含税价-入库价预录
        /// </summary>
        public static bool LIMIT_BATCH_PREPRICE
        {
            get { return GetValue(OperatorLimit.LIMIT_BATCH_PREPRICE); }
        }
        /// <summary>
        /// 批量设置供应商入库含税价-查看
        /// </summary>

        public static bool LIMIT_BATCHPRICE_VIEW
        {
            // View and modify are separate keys. A modify path should not assume view rights from
            // this class.
            get { return GetValue(OperatorLimit.LIMIT_BATCHPRICE_VIEW); }
        }
        /// <summary>
        /// 批量设置供应商入库含税价-修改
        /// </summary>
        public static bool LIMIT_BATCHPRICE_MODIFY
        {
            // Independent of LIMIT_BATCHPRICE_VIEW, so this can return true while view returns
            // false.
            get { return GetValue(OperatorLimit.LIMIT_BATCHPRICE_MODIFY); }
        }
        #endregion
        #region 部门基本档案
        public static bool LIMIT_DEPARTMENT_BASE
        {
            // Base entry of the DEPARTMENT_BASE family. Its seven keys are BASE, ADDNEW, ADDSORT,
            // STOP, DELETE, PRINT and EDIT, and none is gated by another here.
            get { return GetValue(OperatorLimit.LIMIT_DEPARTMENT_BASE); }
        }

        /// <summary>
        /// 部门基本档案-添加
        /// </summary>
        public static bool LIMIT_DEPARTMENT_BASE_ADDNEW
        {
            // Add key for departments. It is read without reference to LIMIT_DEPARTMENT_BASE.
            get { return GetValue(OperatorLimit.LIMIT_DEPARTMENT_BASE_ADDNEW); }
        }

        /// <summary>
        /// 部门基本档案-调整类型归类
        /// </summary>
        public static bool LIMIT_DEPARTMENT_BASE_ADDSORT
        {
            get { return GetValue(OperatorLimit.LIMIT_DEPARTMENT_BASE_ADDSORT); }
        }

        /// <summary>
        /// 部门基本档案-停用启用类型
        /// </summary>
        public static bool LIMIT_DEPARTMENT_BASE_STOP
        {
            get { return GetValue(OperatorLimit.LIMIT_DEPARTMENT_BASE_STOP); }
        }

        /// <summary>
        /// 部门基本档案-删除
        /// </summary>
        public static bool LIMIT_DEPARTMENT_BASE_DELETE
        {
            // Delete key. A caller that also wants the base key true must test both properties.
            get { return GetValue(OperatorLimit.LIMIT_DEPARTMENT_BASE_DELETE); }
        }

        /// <summary>
        /// 部门基本档案-预览打印
        /// </summary>
        public static bool LIMIT_DEPARTMENT_BASE_PRINT
        {
            get { return GetValue(OperatorLimit.LIMIT_DEPARTMENT_BASE_PRINT); }
        }
        /// <summary>
        /// Edit key for departments, placed last in its region. It follows the same single-lookup
        /// rule as the others.
        /// </summary>
        public static bool LIMIT_DEPARTMENT_BASE_EDIT
        {
            get { return GetValue(OperatorLimit.LIMIT_DEPARTMENT_BASE_EDIT); }
        }
        #endregion
        #region 商品库存调拨权限，调拨部门
        /// <summary>
        /// 商品库存调拨-部门列表
        /// </summary>
        public static bool LIMIT_MOVEDATA_DTYPE
        {
            // Shares the MOVEDATA prefix but sits in its own region. The general LIMIT_MOVEDATA
            // flag does not affect this result.
            get { return GetValue(OperatorLimit.LIMIT_MOVEDATA_DTYPE); }
        }
        #endregion

        #region 租衣与员工应收
        /// <summary>
        /// 已租衣修改权限
        /// </summary>
        public static bool LIMIT_LENDBILL_EDIT
        {
            // Edit and delete for lend bills are two keys, so either can be granted alone.
            get { return GetValue(OperatorLimit.LIMIT_LENDBILL_EDIT); }
        }
        /// <summary>
        /// 已租衣删除权限
        /// </summary>
        public static bool LIMIT_LENDBILL_DEL
        {
            get { return GetValue(OperatorLimit.LIMIT_LENDBILL_DEL); }
        }
        /// <summary>
        /// 查询员工应收
        /// </summary>
        public static bool LIMIT_EMPLOYEE_ARQUERY
        {
            // Reads LIMIT_EMPLOYEE_ARQUERY only. It is separate from the employee balance keys
            // further down.
            get { return GetValue(OperatorLimit.LIMIT_EMPLOYEE_ARQUERY); }
        }
        #endregion

        #region 费用支出
        /// <summary>
        /// 费用支出单
        /// </summary>
        public static bool LIMIT_CASH_EXPENSE
        {
            // The entry, pass and load keys for expense bills are separate. Opening, posting and
            // loading such a bill each need their own check.
            get { return GetValue(OperatorLimit.LIMIT_CASH_EXPENSE); }
        }
        /// <summary>
        /// 费用支出登帐权限
        /// </summary>
        public static bool LIMIT_CASH_EXPENSE_VCHPASS
        {
            // Independent of LIMIT_CASH_EXPENSE, so posting rights do not depend on entry rights
            // in this class.
            get { return GetValue(OperatorLimit.LIMIT_CASH_EXPENSE_VCHPASS); }
        }
        /// <summary>
        /// 调出费用支出单
        /// </summary>
        public static bool LIMIT_LOAD_AUDITBILL_CASH_EXPENSE_VCHTYPE
        {
            get { return GetValue(OperatorLimit.LIMIT_LOAD_AUDITBILL_CASH_EXPENSE_VCHTYPE); }
        }
        /// <summary>
        /// 调出调价登帐
        /// </summary>
        public static bool LIMIT_LOAD_AUDITBILL_GET_PRICEPROTECT_VCHTYPE
        {
            // Reads the load key for price-protect pass bills. It is not related in code to
            // LIMIT_GETPRICEPROTECT_VCHPASS.
            get { return GetValue(OperatorLimit.LIMIT_LOAD_AUDITBILL_GET_PRICEPROTECT_VCHTYPE); }
        }
        /// <summary>
        /// 调出返修单
        /// </summary>
        public static bool LIMIT_LOAD_AUDITBILL_GET_REPAIR_DEAL_VCHTYPE
        {
            // Load key for repair deal bills. It is independent of every other REPAIR_DEAL getter.
            get { return GetValue(OperatorLimit.LIMIT_LOAD_AUDITBILL_GET_REPAIR_DEAL_VCHTYPE); }
        }
        #endregion
        #region 员工往来余额调整
        /// <summary>
        /// 员工往来余额调整-查询
        /// </summary>
        public static bool LIMIT_EMPLOYEEWLDZ_QUERY
        {
            // The query and edit keys use different stems, EMPLOYEEWLDZ and EMPLOYEEBALANCE. Look
            // up each by its exact name.
            get { return GetValue(OperatorLimit.LIMIT_EMPLOYEEWLDZ_QUERY); }
        }
        /// <summary>
        ///  员工往来余额调整-编辑
        /// </summary>
        public static bool LIMIT_EMPLOYEEBALANCE_EDIT
        {
            // Edit key for employee balances. It is not gated by LIMIT_EMPLOYEEWLDZ_QUERY.
            get { return GetValue(OperatorLimit.LIMIT_EMPLOYEEBALANCE_EDIT); }
        }
        #endregion
        #region 调价跟踪价
        /// <summary>
        ///调价跟踪价-新增
        /// </summary>
        public static bool LIMIT_ADDNEWPRICETRACKPRICE
        {
            // Add and query-modify are two keys for the tracking price, and either can be true
            // alone.
            get { return GetValue(OperatorLimit.LIMIT_ADDNEWPRICETRACKPRICE); }
        }
        /// <summary>
        ///  调价跟踪价-查询修改
        /// </summary>

        public static bool LIMIT_MODIFYPRICETRACKPRICE
        {
            get { return GetValue(OperatorLimit.LIMIT_MODIFYPRICETRACKPRICE); }
        }
        #endregion

        #region 客户类型操作权限
        /// <summary>
        /// 客户类型-查询
        /// </summary>
        public static bool LIMIT_ATYPE_BASE
        {
            // Base entry of the ATYPE_BASE family. It has the same seven-key layout as the
            // department and area families, with no gating between keys.
            get { return GetValue(OperatorLimit.LIMIT_ATYPE_BASE); }
        }

        /// <summary>
        /// 客户类型-添加
        /// </summary>
        public static bool LIMIT_ATYPE_BASE_ADDNEW
        {
            get { return GetValue(OperatorLimit.LIMIT_ATYPE_BASE_ADDNEW); }
        }

        /// <summary>
        /// 客户类型-调整类型归类
        /// </summary>
        public static bool LIMIT_ATYPE_BASE_ADDSORT
        {
            // Regroup key for this family. It is read on its own like the other ATYPE action keys.
            get { return GetValue(OperatorLimit.LIMIT_ATYPE_BASE_ADDSORT); }
        }

        /// <summary>
        /// 客户类型-停用启用类型
        /// </summary>
        public static bool LIMIT_ATYPE_BASE_STOP
        {
            get { return GetValue(OperatorLimit.LIMIT_ATYPE_BASE_STOP); }
        }

        /// <summary>
        /// 客户类型-删除
        /// </summary>
        public static bool LIMIT_ATYPE_BASE_DELETE
        {
            // Delete key. It returns its lookup without checking LIMIT_ATYPE_BASE.
            get { return GetValue(OperatorLimit.LIMIT_ATYPE_BASE_DELETE); }
        }

        /// <summary>
        /// 客户类型-预览打印
        /// </summary>
        public static bool LIMIT_ATYPE_BASE_PRINT
        {
            get { return GetValue(OperatorLimit.LIMIT_ATYPE_BASE_PRINT); }
        }

        /// <summary>
        /// Edit key, placed last in the ATYPE region. It has no setter and no cached value.
        /// </summary>
        public static bool LIMIT_ATYPE_BASE_EDIT
        {
            get { return GetValue(OperatorLimit.LIMIT_ATYPE_BASE_EDIT); }
        }
        #endregion

        /// <summary>
        /// 财务凭证
        /// </summary>
        public static bool LIMIT_ACCOUNT_CREDENCE
        {
            // Separate from LIMIT_ACCOUNT_CREDENCE_VCHPASS and
            // LIMIT_LOAD_AUDITBILL_ACCOUNT_CREDENCE_VCHTYPE. Each of the three credence flags
            // answers alone.
            get { return GetValue(OperatorLimit.LIMIT_ACCOUNT_CREDENCE); }
        }

        /// <summary>
        /// 查看系统自动提示信息
        /// </summary>
        public static bool LIMIT_SYSTEM_AUTO_ALERM
        {
            // Alert view and alert menu are two keys. Showing the menu does not require this flag
            // to be true.
            get { return GetValue(OperatorLimit.LIMIT_SYSTEM_AUTO_ALERM); }
        }
        /// <summary>
        /// 查看系统自动提示信息菜单
        /// </summary>
        public static bool LIMIT_SYSTEM_AUTO_ALERM_MENU
        {
            get { return GetValue(OperatorLimit.LIMIT_SYSTEM_AUTO_ALERM_MENU); }
        }

        #region 区域基本档案
        
        /// <summary>
        /// 区域基本档案
        /// </summary>
        public static bool LIMIT_AREA_BASE
        {
            // Base entry of the AREA_BASE family. Its seven keys mirror the department and ATYPE
            // families.
            get { return GetValue(OperatorLimit.LIMIT_AREA_BASE); }
        }

        /// <summary>
        /// 区域基本档案-添加
        /// </summary>
        public static bool LIMIT_AREA_BASE_ADDNEW
        {
            get { return GetValue(OperatorLimit.LIMIT_AREA_BASE_ADDNEW); }
        }

        /// <summary>
        /// 区域基本档案-调整类型归类
        /// </summary>
        public static bool LIMIT_AREA_BASE_ADDSORT
        {
            get { return GetValue(OperatorLimit.LIMIT_AREA_BASE_ADDSORT); }
        }

        /// <summary>
        /// 区域基本档案-停用启用类型
        /// </summary>
        public static bool LIMIT_AREA_BASE_STOP
        {
            // Stop and start share one key, as in the other base-file families.
            get { return GetValue(OperatorLimit.LIMIT_AREA_BASE_STOP); }
        }

        /// <summary>
        /// 区域基本档案-删除
        /// </summary>
        public static bool LIMIT_AREA_BASE_DELETE
        {
            get { return GetValue(OperatorLimit.LIMIT_AREA_BASE_DELETE); }
        }

        /// <summary>
        /// 区域基本档案-预览打印
        /// </summary>
        public static bool LIMIT_AREA_BASE_PRINT
        {
            get { return GetValue(OperatorLimit.LIMIT_AREA_BASE_PRINT); }
        }
        /// <summary>
        /// Edit key for areas. It follows the same pattern as the edit keys in the other families.
        /// </summary>
        public static bool LIMIT_AREA_BASE_EDIT
        {
            get { return GetValue(OperatorLimit.LIMIT_AREA_BASE_EDIT); }
        }
        #endregion

        /// <summary>
        /// 部门销售排行
        /// </summary>
        public static bool LIMIT_DEP_SALE_SORT
        {
            // Department and area ranking are separate keys. A report that shows both checks two
            // properties.
            get { return GetValue(OperatorLimit.LIMIT_DEP_SALE_SORT); }
        }

        /// <summary>
        /// 区域销售排行
        /// </summary>
        public static bool LIMIT_AREA_SALE_SORT
        {
            get { return GetValue(OperatorLimit.LIMIT_AREA_SALE_SORT); }
        }

        /// <summary>
        /// 防丢单收集复制到选项卡的权限
        /// </summary>
        public static bool LIMIT_COPYDRAFT_TO_ANOTHERBILL
        {
            // Reads LIMIT_COPYDRAFT_TO_ANOTHERBILL only and returns it unchanged.
            get { return GetValue(OperatorLimit.LIMIT_COPYDRAFT_TO_ANOTHERBILL); }
        }

        /// <summary>
        /// 单据核查作废往来账
        /// </summary>
        public static bool LIMIT_BILLCHECKE_ARAP
        {
            get { return GetValue(OperatorLimit.LIMIT_BILLCHECKE_ARAP); }
        }

        /// <summary>
        /// 部门销售分析
        /// </summary>
        public static bool LIMIT_DEPARTMENT_SALE_DIST
        {
            // One of four sales-distribution keys: DEPARTMENT, BTYPE, EMPLOYEE and KTYPE. Each is
            // independent.
            get { return GetValue(OperatorLimit.LIMIT_DEPARTMENT_SALE_DIST); }
        }

        /// <summary>
        /// 客户销售分析
        /// </summary>
        public static bool LIMIT_BTYPE_SALE_DIST
        {
            get { return GetValue(OperatorLimit.LIMIT_BTYPE_SALE_DIST); }
        }

        /// <summary>
        /// 职员销售分析
        /// </summary>
        public static bool LIMIT_EMPLOYEE_SALE_DIST
        {
            get { return GetValue(OperatorLimit.LIMIT_EMPLOYEE_SALE_DIST); }
        }

        /// <summary>
        /// 仓库销售分析
        /// </summary>
        public static bool LIMIT_KTYPE_SALE_DIST
        {
            // Last of the four distribution keys. Granting all four means four separate true
            // lookups.
            get { return GetValue(OperatorLimit.LIMIT_KTYPE_SALE_DIST); }
        }

        #region 价格信息快照
        /// <summary>
        /// 价格信息快照生成权限
        /// </summary>
        public static bool LIMIT_PRICEINFO_GENERATE
        {
            // The only key in its region. It is read on each access like the rest.
            get { return GetValue(OperatorLimit.LIMIT_PRICEINFO_GENERATE); }
        }
        #endregion
        #region 销售接单通知
        /// <summary>
        /// 销售接单提醒
        /// </summary>
        public static bool LIMIT_SALE_ORDER_ALERM
        {
            // Alert and alert-setting are separate keys, for sales here and for purchases below.
            get { return GetValue(OperatorLimit.LIMIT_SALE_ORDER_ALERM); }
        }

        /// <summary>
        /// 设置销售接单提醒
        /// </summary>
        public static bool LIMIT_SALE_ORDER_ALERM_SET
        {
            // Setting key for sales alerts. It does not require LIMIT_SALE_ORDER_ALERM to be true.
            get { return GetValue(OperatorLimit.LIMIT_SALE_ORDER_ALERM_SET); }
        }
        #endregion
        #region 采购接单通知
        /// <summary>
        /// 采购订单提醒
        /// </summary>
        public static bool LIMIT_BUY_ORDER_ALERM
        {
            get { return GetValue(OperatorLimit.LIMIT_BUY_ORDER_ALERM); }
        }

        /// <summary>
        /// 设置采购订单提醒
        /// </summary>
        public static bool LIMIT_BUY_ORDER_ALERM_SET
        {
            // Setting key for purchase alerts. It is independent of LIMIT_BUY_ORDER_ALERM.
            get { return GetValue(OperatorLimit.LIMIT_BUY_ORDER_ALERM_SET); }
        }
        #endregion

        public static bool LIMIT_INI_ACCOUNT_REPORT
        {
            // Reads LIMIT_INI_ACCOUNT_REPORT. It is not linked to LIMIT_INI_ZWINI or the other
            // report keys.
            get { return GetValue(OperatorLimit.LIMIT_INI_ACCOUNT_REPORT); }
        }
        
        public static bool LIMIT_SINGLE_PRODUCT_ANALYSE
        {
            // Returns the LIMIT_SINGLE_PRODUCT_ANALYSE lookup as its key is named.
            get { return GetValue(OperatorLimit.LIMIT_SINGLE_PRODUCT_ANALYSE); }
        }
        #region 销售波动分析
        /// <summary>
        /// 销售波动分析客户权限
        /// </summary>
        public static bool LIMIT_SALE_WAVE_BTYPE
        {
            // Six sales-wave keys follow, one for each dimension: BTYPE, EMPLOYEE, STOCK, PTYPE,
            // AREA and DEPA. A report that switches dimensions checks the matching one.
            get { return GetValue(OperatorLimit.LIMIT_SALE_WAVE_BTYPE); }
        }

        /// <summary>
        /// 销售波动分析职员权限
        /// </summary>
        public static bool LIMIT_SALE_WAVE_EMPLOYEE
        {
            get { return GetValue(OperatorLimit.LIMIT_SALE_WAVE_EMPLOYEE); }
        }

        /// <summary>
        /// 销售波动分析仓库权限
        /// </summary>
        public static bool LIMIT_SALE_WAVE_STOCK
        {
            get { return GetValue(OperatorLimit.LIMIT_SALE_WAVE_STOCK); }
        }

        /// <summary>
        /// 销售波动分析商品权限
        /// </summary>
        public static bool LIMIT_SALE_WAVE_PTYPE
        {
            get { return GetValue(OperatorLimit.LIMIT_SALE_WAVE_PTYPE); }
        }

        /// <summary>
        /// 销售波动分析区域权限
        /// </summary>
        public static bool LIMIT_SALE_WAVE_AREA
        {
            get { return GetValue(OperatorLimit.LIMIT_SALE_WAVE_AREA); }
        }

        /// <summary>
        /// 销售波动分析部门权限
        /// </summary>
        public static bool LIMIT_SALE_WAVE_DEPA
        {
            // Last sales-wave key. No combined "any wave" flag exists in this class, so callers OR
            // the six results if they need that.
            get { return GetValue(OperatorLimit.LIMIT_SALE_WAVE_DEPA); }
        }
        #endregion
        /// <summary>
        /// 帐务占比
        /// </summary>
        public static bool LIMIT_INI_ZWINI
        {
            get { return GetValue(OperatorLimit.LIMIT_INI_ZWINI); }
        }

        /// <summary>
        /// 部门费用分析
        /// </summary>
        public static bool LIMIT_DEPARTMENT_EXPENSE_QUERY
        {
            // Department and area expense queries are separate keys, mirroring the ranking keys
            // above.
            get { return GetValue(OperatorLimit.LIMIT_DEPARTMENT_EXPENSE_QUERY); }
        }

        /// <summary>
        /// 区域费用分析
        /// </summary>
        public static bool LIMIT_AREA_EXPENSE_QUERY
        {
            get { return GetValue(OperatorLimit.LIMIT_AREA_EXPENSE_QUERY); }
        }
        /// <summary>
        /// 财务凭证单的查看与登帐限制权限
        /// </summary>
        public static bool LIMIT_ACCOUNT_CREDENCE_VCHPASS
        {
            // Covers both viewing and posting under one key, so the two cannot be granted apart
            // through this getter.
            get { return GetValue(OperatorLimit.LIMIT_ACCOUNT_CREDENCE_VCHPASS); }
        }
        /// <summary>
        /// 调出财务凭证
        /// </summary>
        public static bool LIMIT_LOAD_AUDITBILL_ACCOUNT_CREDENCE_VCHTYPE
        {
            get { return GetValue(OperatorLimit.LIMIT_LOAD_AUDITBILL_ACCOUNT_CREDENCE_VCHTYPE); }
        }

        /// <summary>
        /// 显示报表月结统计
        /// </summary>
        public static bool LIMIT_SALE_MONTH_COMP
        {
            get { return GetValue(OperatorLimit.LIMIT_SALE_MONTH_COMP); }
        }

        /// <summary>
        /// 客户关系管理（CRM）
        /// </summary>
        public static bool LIMIT_CRM
        {
            // The general CRM key does not gate the DATE, CLIENT and LINKMAN keys, so each
            // sub-flag can return true on its own.
            get { return GetValue(OperatorLimit.LIMIT_CRM); }
        }
        /// <summary>
        /// 纪念日管理
        /// </summary>
        public static bool LIMIT_CRM_DATE_MANAGE
        {
            get { return GetValue(OperatorLimit.LIMIT_CRM_DATE_MANAGE); }
        }
        /// <summary>
        /// 客户跟进管理
        /// </summary>
        public static bool LIMIT_CRM_CLIENT_MANAGE
        {
            get { return GetValue(OperatorLimit.LIMIT_CRM_CLIENT_MANAGE); }
        }
        /// <summary>
        /// 联系人管理
        /// </summary>
        public static bool LIMIT_CRM_LINKMAN_MANAGE
        {
            // Last CRM key. It is read independently of LIMIT_CRM.
            get { return GetValue(OperatorLimit.LIMIT_CRM_LINKMAN_MANAGE); }
        }

        /// <summary>
        /// 短信账户
        /// </summary>
        public static bool LIMIT_SMS_ACCOUNT
        {
            // Start of the SMS keys. ACCOUNT, MONEY, REMAINLEFT, NOTEBOOK, QRECORDS, PASSWORD,
            // TEMPLATE, DSSENDRL, QUERYCODESET, RULE and COMMUNICATION are each separate lookups,
            // and no master SMS key is defined.
            get { return GetValue(OperatorLimit.LIMIT_SMS_ACCOUNT); }
        }
        /// <summary>
        /// 充值
        /// </summary>
        public static bool LIMIT_SMS_MONEY
        {
            get { return GetValue(OperatorLimit.LIMIT_SMS_MONEY); }
        }
        /// <summary>
        /// 可用短信余量
        /// </summary>
        public static bool LIMIT_SMS_REMAINLEFT
        {
            get { return GetValue(OperatorLimit.LIMIT_SMS_REMAINLEFT); }
        }
        /// <summary>
        /// 记事本
        /// </summary>
        public static bool LIMIT_SMS_NOTEBOOK
        {
            get { return GetValue(OperatorLimit.LIMIT_SMS_NOTEBOOK); }
        }
        /// <summary>
        /// 发送平台充值记录
        /// </summary>
        public static bool LIMIT_SMS_QRECORDS
        {
            get { return GetValue(OperatorLimit.LIMIT_SMS_QRECORDS); }
        }
        /// <summary>
        /// 短信平台密码修改
        /// </summary>
        public static bool LIMIT_SMS_PASSWORD
        {
            // Password-change key. It is independent of LIMIT_SMS_ACCOUNT, so the account flag
            // does not imply this one.
            get { return GetValue(OperatorLimit.LIMIT_SMS_PASSWORD); }
        }

        /// <summary>
        /// 双权原因设置
        /// </summary>
        public static bool LIMIT_DOUBLE_REASON
        {
            // Placed between SMS keys but named outside that prefix. It reads LIMIT_DOUBLE_REASON
            // only.
            get { return GetValue(OperatorLimit.LIMIT_DOUBLE_REASON); }
        }

        /// <summary>
        /// 短信模板
        /// </summary>
        public static bool LIMIT_SMS_TEMPLATE
        {
            get { return GetValue(OperatorLimit.LIMIT_SMS_TEMPLATE); }
        }
        /// <summary>
        /// 自动发送记录
        /// </summary>
        public static bool LIMIT_SMS_DSSENDRL
        {
            get { return GetValue(OperatorLimit.LIMIT_SMS_DSSENDRL); }
        }
        /// <summary>
        /// 查询码设置
        /// </summary>
        public static bool LIMIT_SMS_QUERYCODESET
        {
            get { return GetValue(OperatorLimit.LIMIT_SMS_QUERYCODESET); }
        }
        /// <summary>
        /// 短信规则设置
        /// </summary>
        public static bool LIMIT_SMS_RULE
        {
            get { return GetValue(OperatorLimit.LIMIT_SMS_RULE); }
        }
        /// <summary>
        /// 双向通信
        /// </summary>
        public static bool LIMIT_SMS_COMMUNICATION
        {
            // Final getter in the class. It has the same shape as every other: one GetValue call
            // with the same-named OperatorLimit member.
            get { return GetValue(OperatorLimit.LIMIT_SMS_COMMUNICATION); }
        }
    }
}
