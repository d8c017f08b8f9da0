/*
 * Exposes one read-only static boolean per operator right, so that callers can test a right by
 * property name instead of handling the key themselves. Each getter passes exactly one
 * OperatorLimit member, of the same name as the property, to GetValue and returns the answer
 * unchanged. No getter combines keys, inverts a result or stores anything, so every read calls
 * GetValue again, and no call order between properties matters. The regions before 导出 hold print
 * rights along with bill, posting, load and query rights. The 导出 region holds file-export rights,
 * and many of them mirror an earlier print right for the same screen.
 */
using CarpaServer.Common;
using Galbenia.Web;

namespace CarpaServer
{
    /// <summary>
    /// 1.策划限制
    /// 
    /// 2.功能限制
    /// 
    /// 3.限制操作员操作
    /// 
    /// </summary>
    public static partial class Limit
    {
        #region 多码资料
        /// <summary>
        /// 多码资料打印
        /// </summary>
        public static bool LIMIT_PTYPE_MULTICODE_PRINT
        {
            get
            {
                // The result comes straight from GetValue for this one key. Exporting the same
                // multi-code data is governed by LIMIT_PTYPE_MULTICODE_EXPORT, which reads a
                // separate key, so neither property implies the other.
                return GetValue(OperatorLimit.LIMIT_PTYPE_MULTICODE_PRINT);
            }
        }
        #endregion
        #region 商品期初
        /// <summary>
        /// 商品期初打印
        /// </summary>
        public static bool LIMIT_INI_GOODS_PRINT
        {
            get
            {
                // There is no fallback or default here: whatever GetValue yields for this key is
                // the answer. A screen that offers both print and export must also read
                // LIMIT_INI_GOODS_EXPORT.
                return GetValue(OperatorLimit.LIMIT_INI_GOODS_PRINT);
            }
        }
        #endregion
        #region 应收期初
        /// <summary>
        /// 应收期初打印
        /// </summary>
        public static bool LIMIT_INI_AR_PRINT
        {
            get
            {
                // The region name 应收期初 appears again in the export section. Searching by region
                // finds both this print right and LIMIT_INI_AR_EXPORT, and each reads its own key.
                return GetValue(OperatorLimit.LIMIT_INI_AR_PRINT);
            }
        }
        #endregion
        #region 应付期初
        /// <summary>
        /// 应付期初打印
        /// </summary>
        public static bool LIMIT_INI_AP_PRINT
        {
            get
            {
                // This mirrors the receivable print right above but passes the payable key.
                // Swapping the two keys would silently exchange the rights without any compile
                // error, because both are members of the same OperatorLimit type.
                return GetValue(OperatorLimit.LIMIT_INI_AP_PRINT);
            }
        }
        #endregion
        #region 代销期初
        /// <summary>
        /// 委托代销库存期初打印
        /// </summary>
        public static bool LIMIT_COMMISSION_STOCK_WT_START_PRINT
        {
            get
            {
                // The WT and ST properties pass different keys, so the two consignment
                // opening-stock screens are gated independently. Their export counterparts follow
                // the same split further down.
                return GetValue(OperatorLimit.LIMIT_COMMISSION_STOCK_WT_START_PRINT);
            }
        }
        /// <summary>
        /// 受托代销库存期初打印
        /// </summary>
        public static bool LIMIT_COMMISSION_STOCK_ST_START_PRINT
        {
            get
            {
                // This is the ST half of the consignment pair. When renaming its key, keep the
                // property name in step, because the property name and the key name match
                // one-to-one throughout this class.
                return GetValue(OperatorLimit.LIMIT_COMMISSION_STOCK_ST_START_PRINT);
            }
        }
        #endregion
        #region 借出物品
        /// <summary>
        /// 借出物品打印
        /// </summary>
        public static bool LIMIT_LENDSTAR_PRINT
        {
            get
            {
                // This is a single-key pass-through. The export twin, LIMIT_LENDSTAR_EXPORT, is
                // declared under the same region title in the export section.
                return GetValue(OperatorLimit.LIMIT_LENDSTAR_PRINT);
            }
        }
        #endregion
        #region 维修初始库存金额
        /// <summary>
        /// 初始金额查询打印
        /// </summary>
        public static bool LIMIT_WX_INI_GOODSSTOCKS_QUERY_PRINT
        {
            get
            {
                // The property and key names both end in QUERY_PRINT, and the export twin is
                // LIMIT_WX_INI_GOODSSTOCKS_QUERY_EXPORT. Both names share the same stem up to the
                // last word.
                return GetValue(OperatorLimit.LIMIT_WX_INI_GOODSSTOCKS_QUERY_PRINT);
            }
        }
        #endregion
        #region 固定资产
        /// <summary>
        /// 固定资产打印
        /// </summary>
        public static bool LIMIT_INI_FIXED_PRINT
        {
            get
            {
                // Printing fixed assets reads only this key. Its export counterpart is
                // LIMIT_INI_FIXED_EXPORT.
                return GetValue(OperatorLimit.LIMIT_INI_FIXED_PRINT);
            }
        }
        #endregion
        #region 费用摊销
        /// <summary>
        /// 费用摊销打印
        /// </summary>
        public static bool LIMIT_INI_EXPENSE_ALLOCATE_PRINT
        {
            get
            {
                // The key name carries INI, just like the other opening-balance prints. That ties
                // it to LIMIT_INI_EXPENSE_ALLOCATE_EXPORT rather than to the search export
                // LIMIT_EXPENSE_ALLOCATE_SEARCH_EXPORT.
                return GetValue(OperatorLimit.LIMIT_INI_EXPENSE_ALLOCATE_PRINT);
            }
        }
        #endregion
        #region 银行期初
        /// <summary>
        /// 银行期初打印
        /// </summary>
        public static bool LIMIT_INI_BANK_PRINT
        {
            get
            {
                // This is a pass-through for the bank opening print. The only related export in
                // this class is LIMIT_INI_BANK_EXPORT.
                return GetValue(OperatorLimit.LIMIT_INI_BANK_PRINT);
            }
        }
        #endregion
        #region 往来期初
        /// <summary>
        /// 往来期初打印
        /// </summary>
        public static bool LIMIT_INI_ZWINI_PRINT
        {
            get
            {
                // This is a pass-through for the ZWINI print key. The export twin,
                // LIMIT_INI_ZWINI_EXPORT, is the last property in the class.
                return GetValue(OperatorLimit.LIMIT_INI_ZWINI_PRINT);
            }
        }
        #endregion
        #region 科目累计
        /// <summary>
        /// 科目累计打印
        /// </summary>
        public static bool LIMIT_INI_ACCOUNT_REPORT_PRINT
        {
            get
            {
                // Of the INI print rights here, this is one of the few whose key has no export
                // property of the same stem in this class. Adding one would follow the same
                // single-key pattern.
                return GetValue(OperatorLimit.LIMIT_INI_ACCOUNT_REPORT_PRINT);
            }
        }
        #endregion
        #region 月结
        /// <summary>
        /// 月结打印
        /// </summary>
        public static bool LIMIT_MONTH_CLOSE_PRINT
        {
            get
            {
                // This is a single key with no companion query or export property here. Callers
                // get exactly what GetValue reports for it.
                return GetValue(OperatorLimit.LIMIT_MONTH_CLOSE_PRINT);
            }
        }
        #endregion
        #region 客户信息管理
        /// <summary>
        /// 客户信息管理打印
        /// </summary>
        public static bool LIMIT_CRM_CLIENT_MANAGE_PRINT
        {
            get
            {
                // The CRM client and linkman print rights read two distinct keys, so an operator
                // can be handled differently on each screen.
                return GetValue(OperatorLimit.LIMIT_CRM_CLIENT_MANAGE_PRINT);
            }
        }
        #endregion
        #region  联系人管理
        /// <summary>
        /// 联系人管理打印
        /// </summary>
        public static bool LIMIT_CRM_LINKMAN_MANAGE_PRINT
        {
            get
            {
                // This is a pass-through for the linkman print key. It shares only its CRM prefix
                // with the client right above.
                return GetValue(OperatorLimit.LIMIT_CRM_LINKMAN_MANAGE_PRINT);
            }
        }
        #endregion
        #region  决策查询分析
        /// <summary>
        /// 老板必读打印
        /// </summary>
        public static bool LIMIT_QP_BOSSLIST_PRINT
        {
            get
            {
                // The QP prefix groups this key with the business-statistics prints and the VIP
                // exports. Nothing in the code links them beyond naming.
                return GetValue(OperatorLimit.LIMIT_QP_BOSSLIST_PRINT);
            }
        }
        #endregion
        #region 销售综合
        /// <summary>
        /// 日分析打印
        /// </summary>
        public static bool LIMIT_SALEINFO_DAYFX_PRINT
        {
            get
            {
                // The day and month analysis prints use separate keys. A caller that wants both
                // must read both properties.
                return GetValue(OperatorLimit.LIMIT_SALEINFO_DAYFX_PRINT);
            }
        }
        /// <summary>
        /// 月分析打印权限
        /// </summary>
        public static bool LIMIT_SALEINFO_MONTHFX_PRINT
        {
            get
            {
                // This is the month counterpart of the day analysis print. The pattern is the
                // same: one key in, one boolean out.
                return GetValue(OperatorLimit.LIMIT_SALEINFO_MONTHFX_PRINT);
            }
        }
        #endregion
        #region 营业统计
        /// <summary>
        /// 日报打印
        /// </summary>
        public static bool LIMIT_QP_YYDAYREPORT_PRINT
        {
            get
            {
                // The three YY report prints (day, month, year) each pass their own key. Adding a
                // period means adding a property and a key with matching names.
                return GetValue(OperatorLimit.LIMIT_QP_YYDAYREPORT_PRINT);
            }
        }
        /// <summary>
        /// 月报打印
        /// </summary>
        public static bool LIMIT_QP_YYMONTHREPORT_PRINT
        {
            get
            {
                // This is a pass-through for the month report key, the middle one of the three YY
                // prints.
                return GetValue(OperatorLimit.LIMIT_QP_YYMONTHREPORT_PRINT);
            }
        }
        /// <summary>
        /// 年分析打印
        /// </summary>
        public static bool LIMIT_QP_YYYEARREPORT_PRINT
        {
            get
            {
                // This is a pass-through for the year key. The summary calls it analysis, while
                // the key name says REPORT; the key is what GetValue receives.
                return GetValue(OperatorLimit.LIMIT_QP_YYYEARREPORT_PRINT);
            }
        }
        #endregion
        #region 往来账单
        /// <summary>
        /// 应收往来账单打印
        /// </summary>
        public static bool LIMIT_PTYPE_RECEIVABLEBALANCE_BILL
        {
            get
            {
                // The receivable and payable statement prints are separate keys whose names end in
                // BILL rather than PRINT. A name search for PRINT will not find them.
                return GetValue(OperatorLimit.LIMIT_PTYPE_RECEIVABLEBALANCE_BILL);
            }
        }
        /// <summary>
        /// 应付往来账单打印
        /// </summary>
        public static bool LIMIT_PTYPE_PAYBALANCE_BILL
        {
            get
            {
                // This is the payable half of the statement pair, read independently of the
                // receivable key above.
                return GetValue(OperatorLimit.LIMIT_PTYPE_PAYBALANCE_BILL);
            }
        }
        #endregion
        #region 流水单及其它收发单
        #region 流水单
        /// <summary>
        /// 流水单作业
        /// </summary>
        public static bool LIMIT_SERIALEDIVILL_VCHTYPE_BILL
        {
            get
            {
                // Each serial-document right (bill, posting, load, print) is its own property and
                // key. Granting the bill right here does not by itself grant posting, loading or
                // printing.
                return GetValue(OperatorLimit.LIMIT_SERIALEDIVILL_VCHTYPE_BILL);
            }
        }
        /// <summary>
        /// 流水单-过账
        /// </summary>
        public static bool LIMIT_SERIALEDIVILL_VCHTYPE_VCHPASS
        {
            get
            {
                // This is a pass-through for the posting key. Nothing in this class makes posting
                // depend on the bill right above.
                return GetValue(OperatorLimit.LIMIT_SERIALEDIVILL_VCHTYPE_VCHPASS);
            }
        }
        /// <summary>
        /// 流水单-调入单据
        /// </summary>
        public static bool LIMIT_SERIALEDIVILL_VCHTYPE_LOAD
        {
            get
            {
                // This is a pass-through for the load key of the serial document group.
                return GetValue(OperatorLimit.LIMIT_SERIALEDIVILL_VCHTYPE_LOAD);
            }
        }
        /// <summary>
        /// 流水单-打印权限
        /// </summary>
        public static bool LIMIT_SERIALEDIVILL_VCHTYPE_PRINT
        {
            get
            {
                // This is the print right of the serial document group. It is the last of the four
                // keys sharing the SERIALEDIVILL_VCHTYPE stem.
                return GetValue(OperatorLimit.LIMIT_SERIALEDIVILL_VCHTYPE_PRINT);
            }
        }
        #endregion
        #region 其它入库单
        /// <summary>
        /// 其它入库单作业
        /// </summary>
        public static bool LIMIT_OTHERINBILLL_VCHTYPE_BILL
        {
            get
            {
                // This group repeats the four-right layout of the serial document for other-in
                // documents. Each key carries the OTHERINBILLL stem, spelled as it stands.
                return GetValue(OperatorLimit.LIMIT_OTHERINBILLL_VCHTYPE_BILL);
            }
        }
        /// <summary>
        /// 其它入库单-过账
        /// </summary>
        public static bool LIMIT_OTHERINBILLL_VCHTYPE_VCHPASS
        {
            get
            {
                // This is a pass-through for the other-in posting key.
                return GetValue(OperatorLimit.LIMIT_OTHERINBILLL_VCHTYPE_VCHPASS);
            }
        }
        /// <summary>
        /// 其它入库单-调入单据
        /// </summary>
        public static bool LIMIT_OTHERINBILLL_VCHTYPE_LOAD
        {
            get
            {
                // This is a pass-through for the other-in load key.
                return GetValue(OperatorLimit.LIMIT_OTHERINBILLL_VCHTYPE_LOAD);
            }
        }
        /// <summary>
        /// 其它入库单-打印权限
        /// </summary>
        public static bool LIMIT_OTHERINBILLL_VCHTYPE_PRINT
        {
            get
            {
                // This is a pass-through for the other-in print key. The query print for the same
                // document type is a separate key further down.
                return GetValue(OperatorLimit.LIMIT_OTHERINBILLL_VCHTYPE_PRINT);
            }
        }
        #endregion
        #region 其它出库单
        /// <summary>
        /// 其它出库单作业
        /// </summary>
        public static bool LIMIT_OTHEROUTBILL_VCHTYPE
        {
            get
            {
                // The bill right of the other-out group has no suffix after VCHTYPE, unlike its
                // other-in counterpart. Callers must use this exact name.
                return GetValue(OperatorLimit.LIMIT_OTHEROUTBILL_VCHTYPE);
            }
        }
        /// <summary>
        /// 其它出库单-过账
        /// </summary>
        public static bool LIMIT_OTHEROUTBILL_VCHTYPE_VCHPASS
        {
            get
            {
                // This is a pass-through for the other-out posting key. Its stem is OTHEROUTBILL,
                // with one L.
                return GetValue(OperatorLimit.LIMIT_OTHEROUTBILL_VCHTYPE_VCHPASS);
            }
        }
        /// <summary>
        /// 其它出库单-调入单据
        /// </summary>
        public static bool LIMIT_OTHEROUTBILL_VCHTYPE_LOAD
        {
            get
            {
                // This is a pass-through for the other-out load key.
                return GetValue(OperatorLimit.LIMIT_OTHEROUTBILL_VCHTYPE_LOAD);
            }
        }
        /// <summary>
        /// 其它出库单-打印权限
        /// </summary>
        public static bool LIMIT_OTHEROUTBILL_VCHTYPE_PRINT
        {
            get
            {
                // This is a pass-through for the other-out print key.
                return GetValue(OperatorLimit.LIMIT_OTHEROUTBILL_VCHTYPE_PRINT);
            }
        }
        #endregion
        #region 其它收发单查询
        /// <summary>
        /// 其它入库单查询
        /// </summary>
        public static bool LIMIT_OTHERINBILLL_VCHTYPE_QUERY
        {
            get
            {
                // The query rights in this region use stems with a trailing LLL on both in and
                // out. Those stems differ from the bill-group stems above, so pairing them by
                // string match needs care.
                return GetValue(OperatorLimit.LIMIT_OTHERINBILLL_VCHTYPE_QUERY);
            }
        }
        /// <summary>
        /// 其它出库单查询
        /// </summary>
        public static bool LIMIT_OTHEROUTBILLL_VCHTYPE_QUERY
        {
            get
            {
                // This is a pass-through for the other-out query key.
                return GetValue(OperatorLimit.LIMIT_OTHEROUTBILLL_VCHTYPE_QUERY);
            }
        }
        /// <summary>
        /// 其它收发单查询
        /// </summary>
        public static bool LIMIT_OTHERINOUTBILLL_VCHTYPE_QUERY
        {
            get
            {
                // This is the combined in-and-out query. It reads its own key rather than OR-ing
                // the in and out query rights.
                return GetValue(OperatorLimit.LIMIT_OTHERINOUTBILLL_VCHTYPE_QUERY);
            }
        }
        /// <summary>
        /// 其它入库单-查询打印权限
        /// </summary>
        public static bool LIMIT_OTHERINBILLL_VCHTYPE_QUERY_PRINT
        {
            get
            {
                // The query print is distinct from the bill print
                // LIMIT_OTHERINBILLL_VCHTYPE_PRINT. Printing from the query screen and from the
                // bill screen are gated separately.
                return GetValue(OperatorLimit.LIMIT_OTHERINBILLL_VCHTYPE_QUERY_PRINT);
            }
        }
        /// <summary>
        /// 其它出库单-查询打印权限
        /// </summary>
        public static bool LIMIT_OTHEROUTBILLL_VCHTYPE_QUERY_PRINT
        {
            get
            {
                // This is a pass-through for the other-out query print key.
                return GetValue(OperatorLimit.LIMIT_OTHEROUTBILLL_VCHTYPE_QUERY_PRINT);
            }
        }
        /// <summary>
        /// 其它收发单-查询打印权限
        /// </summary>
        public static bool LIMIT_OTHERINOUTBILLL_VCHTYPE_QUERY_PRINT
        {
            get
            {
                // This is a pass-through for the combined query print key. As with its query, it
                // does not derive from the in and out rights.
                return GetValue(OperatorLimit.LIMIT_OTHERINOUTBILLL_VCHTYPE_QUERY_PRINT);
            }
        }
        #endregion
        #endregion
        #region 销售统计查询
        /// <summary>
        /// 销售统计表
        /// </summary>
        public static bool LIMIT_PTYPE_SALE_SUM_QUERY
        {
            get
            {
                // In each statistics region, the query right and its _PRINT sibling are separate
                // keys. Being allowed to view a report does not, in this class, imply being
                // allowed to print it.
                return GetValue(OperatorLimit.LIMIT_PTYPE_SALE_SUM_QUERY);
            }
        }
        /// <summary>
        /// 销售统计表-打印
        /// </summary>
        public static bool LIMIT_PTYPE_SALE_SUM_QUERY_PRINT
        {
            get
            {
                // This is a pass-through for the sale-sum print key.
                return GetValue(OperatorLimit.LIMIT_PTYPE_SALE_SUM_QUERY_PRINT);
            }
        }
        /// <summary>
        /// 客户销售统计表
        /// </summary>
        public static bool LIMIT_BTYPE_SALE_SUM_QUERY
        {
            get
            {
                // This is the BTYPE variant of the sale sum query, read independently of the PTYPE
                // one above.
                return GetValue(OperatorLimit.LIMIT_BTYPE_SALE_SUM_QUERY);
            }
        }
        /// <summary>
        /// 客户销售统计表-打印
        /// </summary>
        public static bool LIMIT_BTYPE_SALE_SUM_QUERY_PRINT
        {
            get
            {
                // This is a pass-through for the BTYPE sale-sum print key.
                return GetValue(OperatorLimit.LIMIT_BTYPE_SALE_SUM_QUERY_PRINT);
            }
        }
        #endregion
        #region 销售偏好统计
        /// <summary>
        /// 销售偏好统计分析查询
        /// </summary>
        public static bool LIMIT_SALEPREFER_STAT_QUERY
        {
            get
            {
                // This is a pass-through for the preference query key.
                return GetValue(OperatorLimit.LIMIT_SALEPREFER_STAT_QUERY);
            }
        }
        /// <summary>
        /// 销售偏好统计分析查询-打印
        /// </summary>
        public static bool LIMIT_ESALEPREFER_STAT_QUERY_PRINT
        {
            get
            {
                // The print property carries an extra leading E that the query property lacks. It
                // must be referenced exactly as written, because the name and the key match.
                return GetValue(OperatorLimit.LIMIT_ESALEPREFER_STAT_QUERY_PRINT);
            }
        }
        #endregion
        #region 库存账龄分析
        /// <summary>
        /// 库存分析
        /// </summary>
        public static bool LIMIT_STOCKAGE_ANALYSE_QUERY
        {
            get
            {
                // The stock-age plain and date-range analyses each have a query and a print key,
                // four in all, and none is derived from another.
                return GetValue(OperatorLimit.LIMIT_STOCKAGE_ANALYSE_QUERY);
            }
        }
        /// <summary>
        /// 库存分析-打印
        /// </summary>
        public static bool LIMIT_STOCKAGE_ANALYSE_QUERY_PRINT
        {
            get
            {
                // This is a pass-through for the stock-age analysis print key.
                return GetValue(OperatorLimit.LIMIT_STOCKAGE_ANALYSE_QUERY_PRINT);
            }
        }
        /// <summary>
        /// 库存按日期区间分析
        /// </summary>
        public static bool LIMIT_STOCKAGE_ANALYSE_DATARANGE_QUERY
        {
            get
            {
                // This is a pass-through for the date-range stock-age query key.
                return GetValue(OperatorLimit.LIMIT_STOCKAGE_ANALYSE_DATARANGE_QUERY);
            }
        }
        /// <summary>
        /// 库存按日期区间分析-打印
        /// </summary>
        public static bool LIMIT_STOCKAGE_ANALYSE_DATARANGE_QUERY_PRINT
        {
            get
            {
                // This is a pass-through for the date-range stock-age print key.
                return GetValue(OperatorLimit.LIMIT_STOCKAGE_ANALYSE_DATARANGE_QUERY_PRINT);
            }
        }
        #endregion
        #region 销售回款统计
        /// <summary>
        /// 销售回款查询
        /// </summary>
        public static bool LIMIT_SALE_GETMONEY_CONDITION_QUERY
        {
            get
            {
                // This is a pass-through for the collection query key. Its print sibling follows.
                return GetValue(OperatorLimit.LIMIT_SALE_GETMONEY_CONDITION_QUERY);
            }
        }
        /// <summary>
        /// 销售回款查询-打印
        /// </summary>
        public static bool LIMIT_SALE_GETMONEY_CONDITION_QUERY_PRINT
        {
            get
            {
                // This is a pass-through for the collection query print key.
                return GetValue(OperatorLimit.LIMIT_SALE_GETMONEY_CONDITION_QUERY_PRINT);
            }
        }
        #endregion
        #region 销售计划管理
        /// <summary>
        /// 销售计划
        /// </summary>
        public static bool LIMIT_SALE_PLAN_QUERY
        {
            get
            {
                // This is a pass-through for the sales plan query key.
                return GetValue(OperatorLimit.LIMIT_SALE_PLAN_QUERY);
            }
        }
        /// <summary>
        /// 销售计划-打印
        /// </summary>
        public static bool LIMIT_SALE_PLAN_QUERY_PRINT
        {
            get
            {
                // This is a pass-through for the sales plan print key.
                return GetValue(OperatorLimit.LIMIT_SALE_PLAN_QUERY_PRINT);
            }
        }
        #endregion
        #region 销售计划执行统计
        /// <summary>
        /// 销售计划执行统计
        /// </summary>
        public static bool LIMIT_SALE_PLAN_EXEC_QUERY
        {
            get
            {
                // Plan execution and date-range plan execution are separate rights. Each has its
                // own print key.
                return GetValue(OperatorLimit.LIMIT_SALE_PLAN_EXEC_QUERY);
            }
        }
        /// <summary>
        /// 销售计划执行统计-打印
        /// </summary>
        public static bool LIMIT_SALE_PLAN_EXEC_QUERY_PRINT
        {
            get
            {
                // This is a pass-through for the plan execution print key.
                return GetValue(OperatorLimit.LIMIT_SALE_PLAN_EXEC_QUERY_PRINT);
            }
        }
        /// <summary>
        /// 销售计划按日期执行统计
        /// </summary>
        public static bool LIMIT_SALE_PLAN_DATERANGE_QUERY
        {
            get
            {
                // This is a pass-through for the date-range plan query key.
                return GetValue(OperatorLimit.LIMIT_SALE_PLAN_DATERANGE_QUERY);
            }
        }
        /// <summary>
        /// 销售计划按日期执行统计-打印
        /// </summary>
        public static bool LIMIT_SALE_PLAN_DATERANGE_QUERY_PRINT
        {
            get
            {
                // This is a pass-through for the date-range plan print key.
                return GetValue(OperatorLimit.LIMIT_SALE_PLAN_DATERANGE_QUERY_PRINT);
            }
        }
        #endregion
        #region 单位情况一览
        /// <summary>
        /// 店铺情况一览
        /// </summary>
        public static bool LIMIT_STYPE_SALE_INFO_QUERY
        {
            get
            {
                // The STYPE, DTYPE and ETYPE overviews each pair a query key with a print key.
                // That gives six independent flags in this region.
                return GetValue(OperatorLimit.LIMIT_STYPE_SALE_INFO_QUERY);
            }
        }
        /// <summary>
        /// 店铺情况一览-打印
        /// </summary>
        public static bool LIMIT_STYPE_SALE_INFO_QUERY_PRINT
        {
            get
            {
                // This is a pass-through for the STYPE overview print key.
                return GetValue(OperatorLimit.LIMIT_STYPE_SALE_INFO_QUERY_PRINT);
            }
        }
        /// <summary>
        /// 仓库情况一览
        /// </summary>
        public static bool LIMIT_DTYPE_SALE_INFO_QUERY
        {
            get
            {
                // This is a pass-through for the DTYPE overview query key.
                return GetValue(OperatorLimit.LIMIT_DTYPE_SALE_INFO_QUERY);
            }
        }
        /// <summary>
        /// 仓库情况一览-打印
        /// </summary>
        public static bool LIMIT_DTYPE_SALE_INFO_QUERY_PRINT
        {
            get
            {
                // This is a pass-through for the DTYPE overview print key.
                return GetValue(OperatorLimit.LIMIT_DTYPE_SALE_INFO_QUERY_PRINT);
            }
        }
        /// <summary>
        /// 柜台情况一览
        /// </summary>
        public static bool LIMIT_ETYPE_SALE_INFO_QUERY
        {
            get
            {
                // This is a pass-through for the ETYPE overview query key.
                return GetValue(OperatorLimit.LIMIT_ETYPE_SALE_INFO_QUERY);
            }
        }
        /// <summary>
        /// 柜台情况一览-打印
        /// </summary>
        public static bool LIMIT_ETYPE_SALE_INFO_QUERY_PRINT
        {
            get
            {
                // This is the last print right before the export section begins.
                return GetValue(OperatorLimit.LIMIT_ETYPE_SALE_INFO_QUERY_PRINT);
            }
        }
        #endregion
        #region 导出
        #region 收支查询

        /// <summary>
        /// 收入查询-文件导出
        /// </summary>
        public static bool LIMIT_INCOME_SEARCH_EXPORT
        {
            get
            {
                // From here on, every property name ends in _EXPORT. Each one still passes its
                // single matching key to GetValue in the same way as the print rights.
                return GetValue(OperatorLimit.LIMIT_INCOME_SEARCH_EXPORT);
            }
        }
        /// <summary>
        /// 员工收入统计表-文件导出
        /// </summary>
        public static bool LIMIT_INCOME_EMPLOYEE_SEARCH_EXPORT
        {
            get
            {
                // This is a pass-through for the employee income export key, read separately from
                // the plain income export above.
                return GetValue(OperatorLimit.LIMIT_INCOME_EMPLOYEE_SEARCH_EXPORT);
            }
        }
        /// <summary>
        /// 支出查询
        /// </summary>
        public static bool LIMIT_EXPENSE_SEARCH_EXPORT
        {
            get
            {
                // This is a pass-through for the expense search export key.
                return GetValue(OperatorLimit.LIMIT_EXPENSE_SEARCH_EXPORT);
            }
        }
        /// <summary>
        /// 员工支出统计表
        /// </summary>
        public static bool LIMIT_EXPENSE_EMPLOYEE_SEARCH_EXPORT
        {
            get
            {
                // This is a pass-through for the employee expense export key.
                return GetValue(OperatorLimit.LIMIT_EXPENSE_EMPLOYEE_SEARCH_EXPORT);
            }
        }
        /// <summary>
        /// 费用查询
        /// </summary>
        public static bool LIMIT_BTYPE_DWFYBB_EXPORT
        {
            get
            {
                // The key is named after BTYPE_DWFYBB, not after expense search. The name is what
                // reaches GetValue, whatever the summary says.
                return GetValue(OperatorLimit.LIMIT_BTYPE_DWFYBB_EXPORT);
            }
        }
        /// <summary>
        /// 费用分摊查询
        /// </summary>
        public static bool LIMIT_EXPENSE_ALLOCATE_SEARCH_EXPORT
        {
            get
            {
                // This is the search export for allocation. It is distinct from the INI allocation
                // export near the end of the class.
                return GetValue(OperatorLimit.LIMIT_EXPENSE_ALLOCATE_SEARCH_EXPORT);
            }
        }
        /// <summary>
        /// 现金银行报表
        /// </summary>
        public static bool LIMIT_CASH_BANK_SEARCH_EXPORT
        {
            get
            {
                // This is a pass-through for the cash-bank export key.
                return GetValue(OperatorLimit.LIMIT_CASH_BANK_SEARCH_EXPORT);
            }
        }
        /// <summary>
        /// 利润表
        /// </summary>
        public static bool LIMIT_PROFIT_SEARCH_EXPORT
        {
            get
            {
                // This is a pass-through for the profit export key.
                return GetValue(OperatorLimit.LIMIT_PROFIT_SEARCH_EXPORT);
            }
        }
        /// <summary>
        /// 资产负债表
        /// </summary>
        public static bool LIMIT_ASSET_SEARCH_EXPORT
        {
            get
            {
                // This is a pass-through for the asset export key.
                return GetValue(OperatorLimit.LIMIT_ASSET_SEARCH_EXPORT);
            }
        }
        #endregion
        #region 营业统计
        /// <summary>
        /// 员工收支统计表
        /// </summary>
        public static bool LIMIT_EMPINC_QUERY_EXPORT
        {
            get
            {
                // This is a pass-through for the EMPINC query export key.
                return GetValue(OperatorLimit.LIMIT_EMPINC_QUERY_EXPORT);
            }
        }
        /// <summary>
        /// 片区费用统计表
        /// </summary>
        public static bool LIMIT_AREA_EXPENSE_QUERY_EXPORT
        {
            get
            {
                // This is a pass-through for the area expense export key.
                return GetValue(OperatorLimit.LIMIT_AREA_EXPENSE_QUERY_EXPORT);
            }
        }
        /// <summary>
        /// 员工费用统计表
        /// </summary>
        public static bool LIMIT_BTYPE_ANALYSE_QUERY_EXPORT
        {
            get
            {
                // The key is BTYPE_ANALYSE_QUERY, while the summary describes an employee expense
                // table. The behaviour follows the key.
                return GetValue(OperatorLimit.LIMIT_BTYPE_ANALYSE_QUERY_EXPORT);
            }
        }
        /// <summary>
        /// 部门销售分配统计表-文件导出
        /// </summary>
        public static bool LIMIT_DEPARTMENT_SALE_DIST_EXPORT
        {
            get
            {
                // The department exports in this region each read their own key. No property
                // aggregates them into a single department right.
                return GetValue(OperatorLimit.LIMIT_DEPARTMENT_SALE_DIST_EXPORT);
            }
        }
        /// <summary>
        /// 部门销售排行-文件导出
        /// </summary>
        public static bool LIMIT_DEP_SALE_SORT_EXPORT
        {
            get
            {
                // This is a pass-through for the department sale sort export key.
                return GetValue(OperatorLimit.LIMIT_DEP_SALE_SORT_EXPORT);
            }
        }
        /// <summary>
        /// 部门销售统计表-文件导出
        /// </summary>
        public static bool LIMIT_DEPARTMENT_BUYQUERY_EXPORT
        {
            get
            {
                // The key carries BUYQUERY, whatever the summary states. It is passed unchanged.
                return GetValue(OperatorLimit.LIMIT_DEPARTMENT_BUYQUERY_EXPORT);
            }
        }
        /// <summary>
        /// 部门收入统计表-文件导出
        /// </summary>
        public static bool LIMIT_INCOME_DEPARTMENT_SEARCH_EXPORT
        {
            get
            {
                // This is a pass-through for the department income export key.
                return GetValue(OperatorLimit.LIMIT_INCOME_DEPARTMENT_SEARCH_EXPORT);
            }
        }
        /// <summary>
        /// 部门费用分析-文件导出
        /// </summary>
        public static bool LIMIT_DEPARTMENT_EXPENSE_QUERY_EXPORT
        {
            get
            {
                // This is a pass-through for the department expense export key.
                return GetValue(OperatorLimit.LIMIT_DEPARTMENT_EXPENSE_QUERY_EXPORT);
            }
        }
        /// <summary>
        /// 部门商业包装-文件导出
        /// </summary>
        public static bool LIMIT_DEPARTMENT_SYBQUERY_EXPORT
        {
            get
            {
                // This is a pass-through for the SYBQUERY export key.
                return GetValue(OperatorLimit.LIMIT_DEPARTMENT_SYBQUERY_EXPORT);
            }
        }
        #endregion
        #region 会员消费          
        /// <summary>
        /// 积分程令单-文件导出
        /// </summary>
        public static bool LIMIT_VIP_JFCL_BILL_EXPORT
        {
            get
            {
                // The VIP exports mix VIP_ and QP_ prefixes within one region. Callers must use
                // each name exactly as declared.
                return GetValue(OperatorLimit.LIMIT_VIP_JFCL_BILL_EXPORT);
            }
        }
        /// <summary>
        /// 消费统计单据-文件导出
        /// </summary>
        public static bool LIMIT_VIP_XFTZ_BILL_EXPORT
        {
            get
            {
                // This is a pass-through for the XFTZ bill export key.
                return GetValue(OperatorLimit.LIMIT_VIP_XFTZ_BILL_EXPORT);
            }
        }
        /// <summary>
        /// 会员储值单据-文件导出
        /// </summary>
        public static bool LIMIT_QP_VIPCZ_BILL_EXPORT
        {
            get
            {
                // This is a pass-through for the VIPCZ bill export key. It differs from
                // LIMIT_QP_VIPCZ_SEARCH_EXPORT in the next region.
                return GetValue(OperatorLimit.LIMIT_QP_VIPCZ_BILL_EXPORT);
            }
        }
        /// <summary>
        /// 积分兑换单据-文件导出
        /// </summary>
        public static bool LIMIT_QP_CENTCHANGE_BILL_EXPORT
        {
            get
            {
                // This is a pass-through for the points exchange bill export key.
                return GetValue(OperatorLimit.LIMIT_QP_CENTCHANGE_BILL_EXPORT);
            }
        }
        /// <summary>
        /// 特价商品设置-文件导出
        /// </summary>
        public static bool LIMIT_VIPGOODSSIGN_MANAGE_EXPORT
        {
            get
            {
                // This is a pass-through for the VIPGOODSSIGN export key.
                return GetValue(OperatorLimit.LIMIT_VIPGOODSSIGN_MANAGE_EXPORT);
            }
        }
        /// <summary>
        /// 会员积分设置-文件导出
        /// </summary>
        public static bool LIMIT_VIPJFSET_MANAGE_EXPORT
        {
            get
            {
                // This is a pass-through for the VIPJFSET export key.
                return GetValue(OperatorLimit.LIMIT_VIPJFSET_MANAGE_EXPORT);
            }
        }
        /// <summary>
        /// 会员卡种资料-文件导出
        /// </summary>
        public static bool LIMIT_VIPCARD_TYPE_MANAGE_EXPORT
        {
            get
            {
                // This is a pass-through for the card type export key.
                return GetValue(OperatorLimit.LIMIT_VIPCARD_TYPE_MANAGE_EXPORT);
            }
        }
        /// <summary>
        /// 会员卡积分明细-文件导出
        /// </summary>
        public static bool LIMIT_QP_VIPCARDSET_EXPORT
        {
            get
            {
                // This is a pass-through for the VIPCARDSET export key.
                return GetValue(OperatorLimit.LIMIT_QP_VIPCARDSET_EXPORT);
            }
        }
        /// <summary>
        /// 会员消费资料-文件导出
        /// </summary>
        public static bool LIMIT_VIPCARD_CONSUME_MANAGE_EXPORT
        {
            get
            {
                // This is a pass-through for the card consume export key.
                return GetValue(OperatorLimit.LIMIT_VIPCARD_CONSUME_MANAGE_EXPORT);
            }
        }
        /// <summary>
        /// 会员储值余额-文件导出
        /// </summary>
        public static bool LIMIT_VIP_QUERYCZ_EXPORT
        {
            get
            {
                // This is a pass-through for the QUERYCZ export key.
                return GetValue(OperatorLimit.LIMIT_VIP_QUERYCZ_EXPORT);
            }
        }
        /// <summary>
        /// 会员种类统计-文件导出
        /// </summary>
        public static bool LIMIT_QP_VIPTYPESET_EXPORT
        {
            get
            {
                // This is a pass-through for the VIPTYPESET export key, the last one in the member
                // region.
                return GetValue(OperatorLimit.LIMIT_QP_VIPTYPESET_EXPORT);
            }
        }
        #endregion

        #region 会员统计查询
        /// <summary>
        /// 会员消费明细查询-文件导出
        /// </summary>
        public static bool LIMIT_QP_NVIP_VIPDETAILQUERY_EXPORT
        {
            get
            {
                // The NVIP and NIVP stems in this region are spelled differently from each other.
                // Each stem is matched exactly by its key.
                return GetValue(OperatorLimit.LIMIT_QP_NVIP_VIPDETAILQUERY_EXPORT);
            }
        }
        /// <summary>
        /// 会员储值查询-文件导出
        /// </summary>
        public static bool LIMIT_QP_VIPCZ_SEARCH_EXPORT
        {
            get
            {
                // This is the search-side VIPCZ export, independent of the bill-side VIPCZ export
                // above.
                return GetValue(OperatorLimit.LIMIT_QP_VIPCZ_SEARCH_EXPORT);
            }
        }
        /// <summary>
        /// 会员积分兑换提醒-文件导出
        /// </summary>
        public static bool LIMIT_QP_JFDHCX_EXPORT
        {
            get
            {
                // This is a pass-through for the JFDHCX export key.
                return GetValue(OperatorLimit.LIMIT_QP_JFDHCX_EXPORT);
            }
        }
        /// <summary>
        /// 会员到期提醒-文件导出
        /// </summary>
        public static bool LIMIT_QP_NIVP_REACHDAYALERT_EXPORT
        {
            get
            {
                // This is a pass-through for the reach-day alert export key.
                return GetValue(OperatorLimit.LIMIT_QP_NIVP_REACHDAYALERT_EXPORT);
            }
        }
        /// <summary>
        /// 会员周年纪念提醒-文件导出
        /// </summary>
        public static bool LIMIT_QP_NIVP_EVENTALERT_EXPORT
        {
            get
            {
                // This is a pass-through for the event alert export key.
                return GetValue(OperatorLimit.LIMIT_QP_NIVP_EVENTALERT_EXPORT);
            }
        }
        /// <summary>
        /// 会员生日提醒-文件导出
        /// </summary>
        public static bool LIMIT_QP_NIVP_BIRTHDAYALERT_EXPORT
        {
            get
            {
                // This is a pass-through for the birthday alert export key.
                return GetValue(OperatorLimit.LIMIT_QP_NIVP_BIRTHDAYALERT_EXPORT);
            }
        }
        /// <summary>
        /// 消失客户统计-文件导出
        /// </summary>
        public static bool LIMIT_QP_NIVP_DISAPPEAR_EXPORT
        {
            get
            {
                // This is a pass-through for the disappear export key.
                return GetValue(OperatorLimit.LIMIT_QP_NIVP_DISAPPEAR_EXPORT);
            }
        }
        /// <summary>
        /// 会员统计表-文件导出
        /// </summary>
        public static bool LIMIT_QP_NIVP_SUM_EXPORT
        {
            get
            {
                // This is a pass-through for the NIVP sum export key.
                return GetValue(OperatorLimit.LIMIT_QP_NIVP_SUM_EXPORT);
            }
        }
        #endregion
        #region 维修-单据
        /// <summary>
        /// 登记-文件导出
        /// </summary>
        public static bool LIMIT_WX_ENGAGE_BILL_EXPORT
        {
            get
            {
                // Each repair document type gets its own WX_*_BILL_EXPORT key. Exporting one
                // repair document gives no right over another.
                return GetValue(OperatorLimit.LIMIT_WX_ENGAGE_BILL_EXPORT);
            }
        }
        /// <summary>
        /// 直修-文件导出
        /// </summary>
        public static bool LIMIT_WX_SELF_BILL_EXPORT
        {
            get
            {
                // This is a pass-through for the self-repair bill export key.
                return GetValue(OperatorLimit.LIMIT_WX_SELF_BILL_EXPORT);
            }
        }
        /// <summary>
        /// 返修-文件导出
        /// </summary>
        public static bool LIMIT_WX_GETBACK_BILL_EXPORT
        {
            get
            {
                // This is a pass-through for the getback bill export key.
                return GetValue(OperatorLimit.LIMIT_WX_GETBACK_BILL_EXPORT);
            }
        }
        /// <summary>
        /// 调货-文件导出
        /// </summary>
        public static bool LIMIT_WX_REPLACE_BILL_EXPORT
        {
            get
            {
                // This is a pass-through for the replace bill export key.
                return GetValue(OperatorLimit.LIMIT_WX_REPLACE_BILL_EXPORT);
            }
        }
        /// <summary>
        /// 送修-文件导出
        /// </summary>
        public static bool LIMIT_WX_SEND_BILL_EXPORT
        {
            get
            {
                // This is a pass-through for the send bill export key.
                return GetValue(OperatorLimit.LIMIT_WX_SEND_BILL_EXPORT);
            }
        }
        /// <summary>
        /// 送修返厂-文件导出
        /// </summary>
        public static bool LIMIT_WX_SENDBACK_BILL_EXPORT
        {
            get
            {
                // This is a pass-through for the send-back bill export key.
                return GetValue(OperatorLimit.LIMIT_WX_SENDBACK_BILL_EXPORT);
            }
        }
        /// <summary>
        /// 追单-文件导出
        /// </summary>
        public static bool LIMIT_WX_CALL_BILL_EXPORT
        {
            get
            {
                // This is a pass-through for the call bill export key.
                return GetValue(OperatorLimit.LIMIT_WX_CALL_BILL_EXPORT);
            }
        }
        /// <summary>
        /// 去修-文件导出
        /// </summary>
        public static bool LIMIT_WX_GOTO_BILL_EXPORT
        {
            get
            {
                // This is a pass-through for the goto bill export key.
                return GetValue(OperatorLimit.LIMIT_WX_GOTO_BILL_EXPORT);
            }
        }
        /// <summary>
        /// 收货-文件导出
        /// </summary>
        public static bool LIMIT_WX_IN_BILL_EXPORT
        {
            get
            {
                // This is a pass-through for the in bill export key.
                return GetValue(OperatorLimit.LIMIT_WX_IN_BILL_EXPORT);
            }
        }
        /// <summary>
        /// 交货-文件导出
        /// </summary>
        public static bool LIMIT_WX_OUT_BILL_EXPORT
        {
            get
            {
                // This is a pass-through for the out bill export key.
                return GetValue(OperatorLimit.LIMIT_WX_OUT_BILL_EXPORT);
            }
        }
        /// <summary>
        /// 库存转移-文件导出
        /// </summary>
        public static bool LIMIT_WX_MOVE_BILL_EXPORT
        {
            get
            {
                // This is a pass-through for the move bill export key.
                return GetValue(OperatorLimit.LIMIT_WX_MOVE_BILL_EXPORT);
            }
        }
        /// <summary>
        /// 回访-文件导出
        /// </summary>
        public static bool LIMIT_WX_HUIFANG_BILL_EXPORT
        {
            get
            {
                // This is a pass-through for the HUIFANG bill export key, the last repair document
                // export.
                return GetValue(OperatorLimit.LIMIT_WX_HUIFANG_BILL_EXPORT);
            }
        }
        #endregion
        #region 维修-查询
        /// <summary>
        /// 客户留存配件-文件导出
        /// </summary>
        public static bool LIMIT_WX_GOOSSTOCKS_QUERY_EXPORT
        {
            get
            {
                // The repair query exports end in QUERY_EXPORT, which separates them from the BILL
                // exports above. The stem GOOSSTOCKS is spelled as declared.
                return GetValue(OperatorLimit.LIMIT_WX_GOOSSTOCKS_QUERY_EXPORT);
            }
        }
        /// <summary>
        /// 配件分销商查询-文件导出
        /// </summary>
        public static bool LIMIT_WX_DISTRIBUTING_QUERY_EXPORT
        {
            get
            {
                // This is a pass-through for the distributing query export key.
                return GetValue(OperatorLimit.LIMIT_WX_DISTRIBUTING_QUERY_EXPORT);
            }
        }
        /// <summary>
        /// 进销存-文件导出
        /// </summary>
        public static bool LIMIT_WX_JXC_QUERY_EXPORT
        {
            get
            {
                // This is a pass-through for the JXC query export key.
                return GetValue(OperatorLimit.LIMIT_WX_JXC_QUERY_EXPORT);
            }
        }
        /// <summary>
        /// 登记查询-文件导出
        /// </summary>
        public static bool LIMIT_WX_ENGAGE_QUERY_EXPORT
        {
            get
            {
                // This is the query-side engage export, separate from LIMIT_WX_ENGAGE_BILL_EXPORT.
                return GetValue(OperatorLimit.LIMIT_WX_ENGAGE_QUERY_EXPORT);
            }
        }
        /// <summary>
        /// 送修查询-文件导出
        /// </summary>
        public static bool LIMIT_WX_SEND_QUERY_EXPORT
        {
            get
            {
                // This is the query-side send export, separate from LIMIT_WX_SEND_BILL_EXPORT.
                return GetValue(OperatorLimit.LIMIT_WX_SEND_QUERY_EXPORT);
            }
        }
        /// <summary>
        /// 流水账-文件导出
        /// </summary>
        public static bool LIMIT_WX_ACCOUNT_QUERY_EXPORT
        {
            get
            {
                // This is a pass-through for the account query export key.
                return GetValue(OperatorLimit.LIMIT_WX_ACCOUNT_QUERY_EXPORT);
            }
        }
        /// <summary>
        /// 送修返厂对账查询-文件导出
        /// </summary>
        public static bool LIMIT_WX_SEND_ACCOUNT_QUERY_EXPORT
        {
            get
            {
                // This is a pass-through for the send account query export key.
                return GetValue(OperatorLimit.LIMIT_WX_SEND_ACCOUNT_QUERY_EXPORT);
            }
        }
        /// <summary>
        /// 保修查询-文件导出
        /// </summary>
        public static bool LIMIT_WX_BX_QUERY_EXPORT
        {
            get
            {
                // This is a pass-through for the BX query export key.
                return GetValue(OperatorLimit.LIMIT_WX_BX_QUERY_EXPORT);
            }
        }
        #endregion
        #region 常规零售销售-单据
        /// <summary>
        /// 销售草稿-文件导出
        /// </summary>
        public static bool LIMIT_VCH_DRAFT_EXPORT
        {
            get
            {
                // The draft and the finished-bill exports use different keys, so exporting drafts
                // is gated on its own.
                return GetValue(OperatorLimit.LIMIT_VCH_DRAFT_EXPORT);
            }
        }
        /// <summary>
        /// 销售单据-文件导出
        /// </summary>
        public static bool LIMIT_VCH_SEARCH_EXPORT
        {
            get
            {
                // This is a pass-through for the VCH search export key.
                return GetValue(OperatorLimit.LIMIT_VCH_SEARCH_EXPORT);
            }
        }
        #endregion
        #region 常规零售销售-查询
        /// <summary>
        /// 销售日报查询-文件导出
        /// </summary>
        public static bool LIMIT_SALE_DAYREPORT_EXPORT
        {
            get
            {
                // This is a pass-through for the day report export key.
                return GetValue(OperatorLimit.LIMIT_SALE_DAYREPORT_EXPORT);
            }
        }
        /// <summary>
        /// 销售统计查询-文件导出
        /// </summary>
        public static bool LIMIT_VCH_STAT_EXPORT
        {
            get
            {
                // This is a pass-through for the VCH stat export key.
                return GetValue(OperatorLimit.LIMIT_VCH_STAT_EXPORT);
            }
        }
        #endregion
        #region 商品多码资料
        /// <summary>
        /// 商品多码资料-文件导出
        /// </summary>
        public static bool LIMIT_PTYPE_MULTICODE_EXPORT
        {
            get
            {
                // From here to the end, each export mirrors an earlier print right. Both share the
                // same stem and region title and differ only in the final word.
                return GetValue(OperatorLimit.LIMIT_PTYPE_MULTICODE_EXPORT);
            }
        }
        #endregion
        #region 商品期初
        /// <summary>
        /// 商品期初-文件导出
        /// </summary>
        public static bool LIMIT_INI_GOODS_EXPORT
        {
            get
            {
                // This is the export twin of LIMIT_INI_GOODS_PRINT, reading a separate key.
                return GetValue(OperatorLimit.LIMIT_INI_GOODS_EXPORT);
            }
        }
        #endregion
        #region 应收期初
        /// <summary>
        /// 应收期初-文件导出
        /// </summary>
        public static bool LIMIT_INI_AR_EXPORT
        {
            get
            {
                // This is the export twin of LIMIT_INI_AR_PRINT.
                return GetValue(OperatorLimit.LIMIT_INI_AR_EXPORT);
            }
        }
        #endregion
        #region 应付期初
        /// <summary>
        /// 应付期初-文件导出
        /// </summary>
        public static bool LIMIT_INI_AP_EXPORT
        {
            get
            {
                // This is the export twin of LIMIT_INI_AP_PRINT.
                return GetValue(OperatorLimit.LIMIT_INI_AP_EXPORT);
            }
        }
        #endregion
        #region 代销期初
        /// <summary>
        /// 委托代销库存期初-文件导出
        /// </summary>
        public static bool LIMIT_COMMISSION_STOCK_WT_START_EXPORT
        {
            get
            {
                // This is the export twin of the WT consignment print. It is kept independent of
                // the ST export below.
                return GetValue(OperatorLimit.LIMIT_COMMISSION_STOCK_WT_START_EXPORT);
            }
        }
        /// <summary>
        /// 受托代销库存期初-文件导出
        /// </summary>
        public static bool LIMIT_COMMISSION_STOCK_ST_START_EXPORT
        {
            get
            {
                // This is the export twin of the ST consignment print.
                return GetValue(OperatorLimit.LIMIT_COMMISSION_STOCK_ST_START_EXPORT);
            }
        }
        #endregion
        #region 借出物品
        /// <summary>
        /// 借出物品-文件导出
        /// </summary>
        public static bool LIMIT_LENDSTAR_EXPORT
        {
            get
            {
                // This is the export twin of LIMIT_LENDSTAR_PRINT.
                return GetValue(OperatorLimit.LIMIT_LENDSTAR_EXPORT);
            }
        }
        #endregion
        #region 维修初始库存金额
        /// <summary>
        ///维修初始库存金额-文件导出
        /// </summary>
        public static bool LIMIT_WX_INI_GOODSSTOCKS_QUERY_EXPORT
        {
            get
            {
                // This is the export twin of LIMIT_WX_INI_GOODSSTOCKS_QUERY_PRINT.
                return GetValue(OperatorLimit.LIMIT_WX_INI_GOODSSTOCKS_QUERY_EXPORT);
            }
        }
        #endregion
        #region 固定资产
        /// <summary>
        /// 固定资产-文件导出
        /// </summary>
        public static bool LIMIT_INI_FIXED_EXPORT
        {
            get
            {
                // This is the export twin of LIMIT_INI_FIXED_PRINT.
                return GetValue(OperatorLimit.LIMIT_INI_FIXED_EXPORT);
            }
        }
        #endregion
        #region 费用摊销
        /// <summary>
        /// 费用摊销-文件导出
        /// </summary>
        public static bool LIMIT_INI_EXPENSE_ALLOCATE_EXPORT
        {
            get
            {
                // This is the export twin of LIMIT_INI_EXPENSE_ALLOCATE_PRINT, distinct from the
                // allocation search export.
                return GetValue(OperatorLimit.LIMIT_INI_EXPENSE_ALLOCATE_EXPORT);
            }
        }
        #endregion
        #region 银行期初
        /// <summary>
        /// 银行期初-文件导出
        /// </summary>
        public static bool LIMIT_INI_BANK_EXPORT
        {
            get
            {
                // This is the export twin of LIMIT_INI_BANK_PRINT.
                return GetValue(OperatorLimit.LIMIT_INI_BANK_EXPORT);
            }
        }
        #endregion
        #region 往来期初
        /// <summary>
        /// 往来期初-文件导出
        /// </summary>
        public static bool LIMIT_INI_ZWINI_EXPORT
        {
            get
            {
                // This is the export twin of LIMIT_INI_ZWINI_PRINT and the final pass-through in
                // the class.
                return GetValue(OperatorLimit.LIMIT_INI_ZWINI_EXPORT);
            }
        }
        #endregion
        #endregion
    }
}
