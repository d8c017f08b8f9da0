/*
 * Exposes operator permission flags as get-only static bool properties on the partial Limit class.
 * Every getter passes exactly one OperatorLimit key to Limit.GetValue and returns that result
 * unchanged. No field is declared and nothing is cached here, so each read calls GetValue again,
 * reflects whatever it returns at that moment, and the properties can be read in any order. By key
 * name the flags fall into runs: export rights for bills, reports, INI_ balances, base data and
 * QP_ lists; repair-order edit rights; POS rights; and per-field query rights under the PTYPE,
 * BTYPE, ETYPE, KTYPE, DTYPE, STYPE and ATYPE prefixes. Several property names differ from their
 * key names, so trace a flag by the key in its getter.
 */
using Galbenia.Windows.Common;

using CarpaServer.Common;
using CarpaServer.Common.Proxy;
using Galbenia.Windows.Controls;


namespace CarpaClient
{
    public partial class Limit : IClientCacheConsumer
    {
        /// <summary>
        /// First of the export flags. Like every property in this file it is static and has only a
        /// getter, so callers read Limit.LIMIT_VCH_DRAFT_EXPORT without an instance and cannot
        /// assign it. There is no backing field that could go stale between reads.
        /// </summary>
        public static bool LIMIT_VCH_DRAFT_EXPORT
        {
            get
            {
                // The property name leaves out the BILL_ and STORE_DRAFT parts of the key. A
                // search for the key name will not find this property, and this getter body is the
                // only link between the two names.
                return Limit.GetValue(OperatorLimit.BILL_VCHDRAFT_STORE_DRAFT_EXPORT);
            }
        }
        public static bool LIMIT_VCH_SEARCH_EXPORT
        {
            get
            {
                // Same shortening as the draft flag above: the property name drops the BILL_
                // prefix and the repeated SEARCH segment of the key. The bool comes straight from
                // GetValue with no default applied here.
                return Limit.GetValue(OperatorLimit.BILL_VCHSEARCH_SEARCH_EXPORT);
            }
        }
        public static bool LIMIT_SALE_DAYREPORT_EXPORT
        {
            get
            {
                // The key has a QUERY_ segment that the property name lacks. When a new report
                // export right is added, this getter is the pattern to copy: one property, one
                // key, no extra logic.
                return Limit.GetValue(OperatorLimit.SALE_DAYREPORT_QUERY_EXPORT);
            }
        }
        public static bool LIMIT_VCH_STAT_EXPORT
        {
            get
            {
                // Key and property differ as in the two bill flags above, with a BILL_ prefix and
                // a doubled STAT segment. The value is not combined with the search or draft
                // flags, so each of the three bill export rights can be granted alone.
                return Limit.GetValue(OperatorLimit.BILL_VCHSTAT_STAT_EXPORT);
            }
        }
        public static bool LIMIT_PTYPE_MULTICODE_EXPORT
        {
            get
            {
                // Property and key share little of their names: the property says PTYPE while the
                // key sits under BILL_BUTCH_. This pairing can only be read from this getter.
                return Limit.GetValue(OperatorLimit.BILL_BUTCH_MULITCODE_EXPORT);
            }
        }
        /// <summary>
        /// INI_ export flags start here. For these three the property name is the key name with
        /// LIMIT_ in front; that pattern breaks at the commission-stock pair below.
        /// </summary>
        public static bool LIMIT_INI_GOODS_EXPORT
        {
            get
            {
                return Limit.GetValue(OperatorLimit.INI_GOODS_EXPORT);
            }
        }
        public static bool LIMIT_INI_AR_EXPORT
        {
            get
            {
                return Limit.GetValue(OperatorLimit.INI_AR_EXPORT);
            }
        }
        public static bool LIMIT_INI_AP_EXPORT
        {
            get
            {
                return Limit.GetValue(OperatorLimit.INI_AP_EXPORT);
            }
        }

        /// <summary>
        /// 期初入库
        /// </summary>
        public static bool LIMIT_COMMISSION_STOCK_WT_START_EXPORT
        {
            get
            {
                // The property adds COMMISSION_STOCK_ where the key only has INI_. This flag and
                // the ST_START flag below read two separate keys, so their values are independent.
                return Limit.GetValue(OperatorLimit.INI_WT_START_EXPORT);
            }
        }
        /// <summary>
        /// 期初出库
        /// </summary>
        public static bool LIMIT_COMMISSION_STOCK_ST_START_EXPORT
        {
            get
            {
                return Limit.GetValue(OperatorLimit.INI_ST_START_EXPORT);
            }
        }
        /// <summary>
        /// 请车单
        /// </summary>
        public static bool LIMIT_LENDSTAR_EXPORT
        {
            get
            {
                // The key has a WX_INI_ prefix that the property name does not show, so a search
                // for WX_ properties will miss this flag.
                return Limit.GetValue(OperatorLimit.WX_INI_LENDSTAR_EXPORT);
            }
        }
        /// <summary>
        /// 配件库存管理
        /// </summary>
        public static bool LIMIT_WX_INI_GOODSSTOCKS_QUERY_EXPORT
        {
            get
            {
                // This is the reverse of the flag above: the property carries WX_INI_ while the
                // key is plain INI_GOODSSTOCKS_QUERY_EXPORT. A WX_ prefix on a property name
                // therefore says nothing reliable about its key.
                return Limit.GetValue(OperatorLimit.INI_GOODSSTOCKS_QUERY_EXPORT);
            }
        }
        /// <summary>
        /// 期初固定资产
        /// </summary>
        public static bool LIMIT_INI_FIXED_EXPORT
        {
            get
            {
                // From INI_FIXED through INI_ACCOUNT_REPORT the one-to-one naming holds again.
                // Each property is LIMIT_ plus its key name.
                return Limit.GetValue(OperatorLimit.INI_FIXED_EXPORT);
            }
        }

        /// <summary>
        /// 期初费用分摊
        /// </summary>
        public static bool LIMIT_INI_EXPENSE_ALLOCATE_EXPORT
        {
            get
            {
                return Limit.GetValue(OperatorLimit.INI_EXPENSE_ALLOCATE_EXPORT);
            }
        }
        /// <summary>
        /// 账户期初
        /// </summary>
        public static bool LIMIT_INI_BANK_EXPORT
        {
            get
            {
                return Limit.GetValue(OperatorLimit.INI_BANK_EXPORT);
            }
        }
        /// <summary>
        /// 经费期初
        /// </summary>
        public static bool LIMIT_INI_ZWINI_EXPORT
        {
            get
            {
                return Limit.GetValue(OperatorLimit.INI_ZWINI_EXPORT);
            }
        }
        /// <summary>
        /// 期初试算平衡
        /// </summary>
        public static bool LIMIT_INI_ACCOUNT_REPORT_EXPORT
        {
            get
            {
                return Limit.GetValue(OperatorLimit.INI_ACCOUNT_REPORT_EXPORT);
            }
        }
        /// <summary>
        /// 月结
        /// </summary>
        public static bool LIMIT_MONTH_CLOSE_EXPORT
        {
            get
            {
                // The key sits under FINANCE_, which the property name drops. No other getter in
                // this file reads this key.
                return Limit.GetValue(OperatorLimit.FINANCE_MONTH_CLOSE_EXPORT);
            }
        }
        /// <summary>
        /// 业务往来资料
        /// </summary>
        public static bool LIMIT_CRM_CLIENT_MANAGE_EXPORT
        {
            get
            {
                // The two CRM flags keep their key names after the LIMIT_ prefix, so unlike
                // several neighbours they can be found by key name.
                return Limit.GetValue(OperatorLimit.CRM_CLIENT_MANAGE_EXPORT);
            }
        }
        /// <summary>
        /// 客户商务关系管理
        /// </summary>
        public static bool LIMIT_CRM_LINKMAN_MANAGE_EXPORT
        {
            get
            {
                return Limit.GetValue(OperatorLimit.CRM_LINKMAN_MANAGE_EXPORT);
            }
        }

        /// <summary>
        /// 查看门店老板对比数据
        /// </summary>
        public static bool LIMIT_QP_BOSSLIST_EXPORT
        {
            get
            {
                // Start of the QP_ report export flags. This one keeps its QP_ key name, while the
                // next two rename the key entirely.
                return Limit.GetValue(OperatorLimit.QP_BOSSLIST_EXPORT);
            }
        }

        /// <summary>
        /// 查看按日分析
        /// </summary>
        public static bool LIMIT_SALEINFO_DAYFX_EXPORT
        {
            get
            {
                // The property is called SALEINFO_DAYFX but reads QP_DAYREPORT_EXPORT. Any rename
                // of the key must be made here, since the property name gives no hint of it.
                return Limit.GetValue(OperatorLimit.QP_DAYREPORT_EXPORT);
            }
        }
        /// <summary>
        /// 查看按月分析对比数据
        /// </summary>
        public static bool LIMIT_SALEINFO_MONTHFX_EXPORT
        {
            get
            {
                // Same renaming as the day flag: SALEINFO_MONTHFX maps to QP_MONTHREPORT_EXPORT.
                // Because these are separate keys, day and month export can be granted
                // independently.
                return Limit.GetValue(OperatorLimit.QP_MONTHREPORT_EXPORT);
            }
        }
        /// <summary>
        /// 查看按日汇总对比数据
        /// </summary>
        public static bool LIMIT_QP_YYDAYREPORT_EXPORT
        {
            get
            {
                // The three YY report flags (day, month, year) return to one-to-one naming, and
                // each reads its own QP_YY key.
                return Limit.GetValue(OperatorLimit.QP_YYDAYREPORT_EXPORT);
            }
        }
        /// <summary>
        /// 查看月营业汇总对比数据
        /// </summary>
        public static bool LIMIT_QP_YYMONTHREPORT_EXPORT
        {
            get
            {
                return Limit.GetValue(OperatorLimit.QP_YYMONTHREPORT_EXPORT);
            }
        }
        /// <summary>
        /// 查看年营业汇总对比数据
        /// </summary>
        public static bool LIMIT_QP_YYYEARREPORT_EXPORT
        {
            get
            {
                return Limit.GetValue(OperatorLimit.QP_YYYEARREPORT_EXPORT);
            }
        }
        /// <summary>
        /// 内部往来查询
        /// </summary>
        public static bool LIMIE_STYPE_INNERARQUERY_EXPORT
        {
            get
            {
                // This export right reads an STYPE_ key, but it is separate from the per-field
                // STYPE query flags near the end of the file, which use different keys.
                return Limit.GetValue(OperatorLimit.STYPE_INNERARQUERY_EXPORT);
            }
        }
        /// <summary>
        /// 其他入库单(单据类型设置)
        /// </summary>
        public static bool LIMIT_OTHERINBILLL_VCHTYPE_EXPORT
        {
            get
            {
                // The three VCHTYPE export flags that start here, for other-in, other-out and
                // serial delivery, each read their own key. None of them is derived from another.
                return Limit.GetValue(OperatorLimit.OTHERINBILL_VCHTYPE_EXPORT);
            }
        }
        /// <summary>
        /// 其他出库单(单据类型设置)
        /// </summary>
        public static bool LIMIT_OTHEROUTBILL_VCHTYPE_EXPORT
        {
            get
            {
                return Limit.GetValue(OperatorLimit.OTHEROUTBILL_VCHTYPE_EXPORT);
            }
        }
        /// <summary>
        /// 序列号发货出库单(单据类型设置)
        /// </summary>
        public static bool LIMIT_SERIALEDIVILL_VCHTYPE_EXPORT
        {
            get
            {
                return Limit.GetValue(OperatorLimit.SERIALEDIVILL_VCHTYPE_EXPORT);
            }
        }
        /// <summary>
        /// ESALEPREFER and the SALE_GETMONEY flag that follows have no summary, but their names
        /// match their keys exactly after LIMIT_.
        /// </summary>
        public static bool LIMIT_ESALEPREFER_STAT_QUERY_EXPORT
        {
            get
            {
                return Limit.GetValue(OperatorLimit.ESALEPREFER_STAT_QUERY_EXPORT);
            }
        }
        public static bool LIMIT_SALE_GETMONEY_CONDITION_QUERY_EXPORT
        {
            get
            {
                return Limit.GetValue(OperatorLimit.SALE_GETMONEY_CONDITION_QUERY_EXPORT);
            }
        }
        /// <summary>
        /// For the base-data export flags, the property puts BASE_ after the entity name
        /// (GOODS_BASE) while the key puts it first (BASE_GOODS). That swap holds for every flag
        /// from here down to the ATYPE one.
        /// </summary>
        public static bool LIMIT_GOODS_BASE_EXPORT
        {
            get
            {
                return Limit.GetValue(OperatorLimit.BASE_GOODS_EXPORT);
            }
        }
        public static bool LIMIT_CLIENT_BASE_EXPORT
        {
            get
            {
                return Limit.GetValue(OperatorLimit.BASE_CLIENT_EXPORT);
            }
        }
        public static bool LIMIT_SUPPLY_BASE_EXPORT
        {
            get
            {
                return Limit.GetValue(OperatorLimit.BASE_SUPPLY_EXPORT);
            }
        }
        public static bool LIMIT_STYPE_BASE_EXPORT
        {
            get
            {
                return Limit.GetValue(OperatorLimit.BASE_STYPE_EXPORT);
            }
        }
        public static bool LIMIT_AREA_BASE_EXPORT
        {
            get
            {
                return Limit.GetValue(OperatorLimit.BASE_AREA_EXPORT);
            }
        }
        public static bool LIMIT_DEPARTMENT_BASE_EXPORT
        {
            get
            {
                return Limit.GetValue(OperatorLimit.BASE_DEPARTMENT_EXPORT);
            }
        }
        public static bool LIMIT_EMPLOYEE_BASE_EXPORT
        {
            get
            {
                return Limit.GetValue(OperatorLimit.BASE_EMPLOYEE_EXPORT);
            }
        }
        public static bool LIMIT_STOCK_BASE_EXPORT
        {
            get
            {
                return Limit.GetValue(OperatorLimit.BASE_STOCK_EXPORT);
            }
        }
        public static bool LIMIT_BANK_BASE_EXPORT
        {
            get
            {
                return Limit.GetValue(OperatorLimit.BASE_BANK_EXPORT);
            }
        }
        public static bool LIMIT_INCOME_BASE_EXPORT
        {
            get
            {
                return Limit.GetValue(OperatorLimit.BASE_INCOME_EXPORT);
            }
        }
        public static bool LIMIT_EXPENSE_BASE_EXPORT
        {
            get
            {
                return Limit.GetValue(OperatorLimit.BASE_EXPENSE_EXPORT);
            }
        }
        public static bool LIMIT_FIXED_BASE_EXPORT
        {
            get
            {
                return Limit.GetValue(OperatorLimit.BASE_FIXED_EXPORT);
            }
        }
        public static bool LIMIT_ATYPE_BASE_EXPORT
        {
            get
            {
                return Limit.GetValue(OperatorLimit.BASE_ATYPE_EXPORT);
            }
        }
        /// <summary>
        /// The two COMMON_EXPANDCOM flags differ only in their COM and EXP segments. They read
        /// distinct keys, so they are not aliases of one another.
        /// </summary>
        public static bool LIMIT_COMMON_EXPANDCOM_COM_EXPORT
        {
            get
            {
                return Limit.GetValue(OperatorLimit.COMMON_EXPANDCOM_COM_EXPORT);
            }
        }
        public static bool LIMIT_COMMON_EXPANDCOM_EXP_EXPORT
        {
            get
            {
                return Limit.GetValue(OperatorLimit.COMMON_EXPANDCOM_EXP_EXPORT);
            }
        }
        public static bool LIMIT_PTYPE_SALE_SUM_QUERY_EXPORT
        {
            get
            {
                // The key is PTYPESUM_QUERY_EXPORT, without the SALE_ segment that the property
                // name adds. The BTYPE flag below follows the same pattern.
                return Limit.GetValue(OperatorLimit.PTYPESUM_QUERY_EXPORT);
            }
        }
        public static bool LIMIT_BTYPE_SALE_SUM_QUERY_EXPORT
        {
            get
            {
                return Limit.GetValue(OperatorLimit.BTYPESUM_QUERY_EXPORT);
            }
        }
        /// <summary>
        /// The SALE_PLAN pair splits plain and DATERANGE queries into two keys, so holding one
        /// export right does not imply the other.
        /// </summary>
        public static bool LIMIT_SALE_PLAN_EXEC_QUERY_EXPORT
        {
            get
            {
                return Limit.GetValue(OperatorLimit.SALE_PLAN_EXEC_QUERY_EXPORT);
            }
        }
        public static bool LIMIT_SALE_PLAN_DATERANGE_QUERY_EXPORT
        {
            get
            {
                return Limit.GetValue(OperatorLimit.SALE_PLAN_DATERANGE_QUERY_EXPORT);
            }
        }

        //销售业务简报
        public static bool LIMIT_STYPE_SALE_INFO_QUERY_EXPORT
        {
            get
            {
                // In this trio the property names use SALE_INFO where the keys use TOTAL, for the
                // STYPE, DTYPE and ETYPE variants alike. Each reads its own key.
                return Limit.GetValue(OperatorLimit.STYPE_TOTAL_QUERY_EXPORT);
            }
        }
        public static bool LIMIT_DTYPE_SALE_INFO_QUERY_EXPORT
        {
            get
            {
                return Limit.GetValue(OperatorLimit.DTYPE_TOTAL_QUERY_EXPORT);
            }
        }
        public static bool LIMIT_ETYPE_SALE_INFO_QUERY_EXPORT
        {
            get
            {
                return Limit.GetValue(OperatorLimit.ETYPE_TOTAL_QUERY_EXPORT);
            }
        }
        /// <summary>
        /// This one differs from the VCHTYPE export flag of similar name above by a QUERY_ segment.
        /// It reads OTHERINBILL_VCHTYPE_QUERY_EXPORT, a different key, so the two can hold
        /// different values.
        /// </summary>
        public static bool LIMIT_OTHERINBILLL_VCHTYPE_QUERY_EXPORT
        {
            get
            {
                return Limit.GetValue(OperatorLimit.OTHERINBILL_VCHTYPE_QUERY_EXPORT);
            }
        }
        public static bool LIMIT_OTHEROUTBILLL_VCHTYPE_QUERY_EXPORT
        {
            get
            {
                return Limit.GetValue(OperatorLimit.OTHEROUTBILL_VCHTYPE_QUERY_EXPORT);
            }
        }
        public static bool LIMIT_OTHERINOUTBILLL_VCHTYPE_QUERY_EXPORT
        {
            get
            {
                // The combined in-and-out case has its own key. It is not computed from the in and
                // out flags above, so it can be true while either of those is false.
                return Limit.GetValue(OperatorLimit.OTHERINOUTBILL_VCHTYPE_QUERY_EXPORT);
            }
        }
        public static bool LIMIT_STOCKAGE_ANALYSE_QUERY_EXPORT
        {
            get
            {
                return Limit.GetValue(OperatorLimit.STOCKAGE_ANALYSE_QUERY_EXPORT);
            }
        }
        /// <summary>
        /// The DATARANGE variant reads its own key rather than the plain stock-age key, so the two
        /// rights are set independently.
        /// </summary>
        public static bool LIMIT_STOCKAGE_ANALYSE_DATARANGE_QUERY_EXPORT
        {
            get
            {
                return Limit.GetValue(OperatorLimit.STOCKAGE_ANALYSE_DATARANGE_QUERY_EXPORT);
            }
        }
        /// <summary>
        /// QP_ repair-shop export flags start here. Names match keys after LIMIT_ except where
        /// noted on individual getters.
        /// </summary>
        public static bool LIMIT_QP_REPAIRITEMS_EXPORT
        {
            get
            {
                return Limit.GetValue(OperatorLimit.QP_REPAIRITEMS_EXPORT);
            }
        }
        public static bool LIMIT_QP_REPAIRAUTOINFO_EXPORT
        {
            get
            {
                return Limit.GetValue(OperatorLimit.QP_REPAIRAUTOINFO_EXPORT);
            }
        }
        public static bool LIMIT_QP_REPAIRAUTOTYPE_EXPORT
        {
            get
            {
                return Limit.GetValue(OperatorLimit.QP_REPAIRAUTOTYPE_EXPORT);
            }
        }
        public static bool LIMIT_QP_REPAIRMEAL_EXPORT
        {
            get
            {
                return Limit.GetValue(OperatorLimit.QP_REPAIRMEAL_EXPORT);
            }
        }
        public static bool LIMIT_QP_CHARGINGSTANDARDS_EXPORT
        {
            get
            {
                // The property name ends in STANDARDS, but the key is QP_CHARGINGSTANDARD_EXPORT.
                // Search for the singular form when tracing this key.
                return Limit.GetValue(OperatorLimit.QP_CHARGINGSTANDARD_EXPORT);
            }
        }
        public static bool LIMIT_QP_OPERATIONSORT_EXPORT
        {
            get
            {
                return Limit.GetValue(OperatorLimit.QP_OPERATIONSORT_EXPORT);
            }
        }
        public static bool LIMIT_QP_REPAIRMODE_EXPORT
        {
            get
            {
                return Limit.GetValue(OperatorLimit.QP_REPAIRMODE_EXPORT);
            }
        }
        public static bool LIMIT_QP_EMPLOYEE_GROUP_EXPORT
        {
            get
            {
                return Limit.GetValue(OperatorLimit.QP_EMPLOYEE_GROUP_EXPORT);
            }
        }
        public static bool LIMIT_QP_AUTOTYPE_EXPORT
        {
            get
            {
                return Limit.GetValue(OperatorLimit.QP_AUTOTYPE_EXPORT);
            }
        }
        public static bool LIMIT_QP_CARGOSPACESET_EXPORT
        {
            get
            {
                return Limit.GetValue(OperatorLimit.QP_CARGOSPACESET);
            }
        }
        /// <summary>
        /// From here to the year-check flag, the property names drop the QP_ prefix that every key
        /// still carries. For example, BACKTYPE_EXPORT reads QP_BACKTYPE_EXPORT.
        /// </summary>
        public static bool LIMIT_BACKTYPE_EXPORT
        {
            get
            {
                return Limit.GetValue(OperatorLimit.QP_BACKTYPE_EXPORT);
            }
        }
        public static bool LIMIT_SUCCORTYPE_EXPORT
        {
            get
            {
                return Limit.GetValue(OperatorLimit.QP_SUCCORTYPE_EXPORT);
            }
        }
        public static bool LIMIT_SUCCORCHARGEITEMS_EXPORT
        {
            get
            {
                return Limit.GetValue(OperatorLimit.QP_SUCCORCHARGEITEMS_EXPORT);
            }
        }
        public static bool LIMIT_INSURANCEAUTO_INFO_EXPORT
        {
            get
            {
                return Limit.GetValue(OperatorLimit.QP_INSURANCEAUTO_INFO_EXPORT);
            }
        }
        public static bool LIMIT_YEARCHECK_INFO_EXPORT
        {
            get
            {
                return Limit.GetValue(OperatorLimit.QP_YEARCHECK_INFO_EXPORT);
            }
        }
        /// <summary>
        /// 修理单工时单价,实价,税点编辑
        /// </summary>
        public static bool LIMIT_EDIT_REPAIRWORKTIMETAXMONEY
        {
            get
            {
                // Repair-order edit rights start here; they are not export flags. Each property
                // drops the QP_REPAIREDIT_ prefix from its key, leaving LIMIT_EDIT_ plus the field
                // part.
                return Limit.GetValue(OperatorLimit.QP_REPAIREDIT_EDIT_REPAIRWORKTIMETAXMONEY);
            }
        }
        /// <summary>
        /// 修理单折扣金额编辑
        /// </summary>
        public static bool LIMIT_EDIT_REPAIROTHERJGMONEY
        {
            get
            {
                return Limit.GetValue(OperatorLimit.QP_REPAIREDIT_EDIT_REPAIROTHERJGMONEY);
            }
        }
        /// <summary>
        /// 修理单零头抹去编辑
        /// </summary>
        public static bool LIMIT_EDIT_REPAIROTHERGETFOCUS
        {
            get
            {
                return Limit.GetValue(OperatorLimit.QP_REPAIREDIT_EDIT_REPAIROTHERGETFOCUS);
            }
        }
        /// <summary>
        /// 修理单合计金额编辑
        /// </summary>
        public static bool LIMIT_EDIT_REPAIROTHERTOTAL
        {
            get
            {
                return Limit.GetValue(OperatorLimit.QP_REPAIREDIT_EDIT_REPAIROTHERTOTAL);
            }
        }
        /// <summary>
        /// This edit flag has no summary, but its key follows the same QP_REPAIREDIT_EDIT_ pattern
        /// as the four above.
        /// </summary>
        public static bool LIMIT_EDIT_REPAIRINPUTBACK
        {
            get
            {
                return Limit.GetValue(OperatorLimit.QP_REPAIREDIT_EDIT_REPAIRINPUTBACK);
            }
        }

        /// <summary>
        /// This QP_VIPCARD flag's name matches its key after LIMIT_. Like the edit flags above, it
        /// has no EXPORT suffix.
        /// </summary>
        public static bool LIMIT_QP_VIPCARD_ISDISCOUNT
        {
            get
            {
                return Limit.GetValue(OperatorLimit.QP_VIPCARD_ISDISCOUNT);
            }
        }
        //商品信息
        public static bool LIMIT_DEFAULT_TOPBUYPRICE
        {
            get
            {
                // DEFAULT_TOPBUYPRICE reads its own key, separate from the PTYPE_MAXBUYPRICE_QUERY
                // filter further down, so the two are looked up independently.
                return Limit.GetValue(OperatorLimit.DEFAULT_TOPBUYPRICE);

            }
        }
        /// <summary>
        /// AREA_SALE_STAT has neither an EXPORT nor a QUERY suffix, in both the property and the
        /// key.
        /// </summary>
        public static bool LIMIT_AREA_SALE_STAT
        {
            get
            {
                return Limit.GetValue(OperatorLimit.AREA_SALE_STAT);
            }
        }

        /// <summary>
        /// POS意向入库
        /// </summary>
        public static bool LIMIT_POS_REGISTER
        {
            get
            {
                // POS rights start here. Each property is LIMIT_ plus its POS_ key name, so every
                // flag in this run can be matched to its key by name.
                return Limit.GetValue(OperatorLimit.POS_REGISTER);
            }
        }
        /// <summary>
        /// POS促销价格方案流水执行
        /// </summary>
        public static bool LIMIT_POS_PRMOTE_MANAGE
        {
            get
            {
                return Limit.GetValue(OperatorLimit.POS_PRMOTE_MANAGE);
            }
        }
        /// <summary>
        /// POS现场收银
        /// </summary>
        public static bool LIMIT_POS_RETAIL_GETMONEY
        {
            get
            {
                return Limit.GetValue(OperatorLimit.POS_RETAIL_GETMONEY);
            }
        }
        /// <summary>
        /// POS POS下班结帐 
        /// </summary>
        public static bool LIMIT_POS_DATA_END
        {
            get
            {
                return Limit.GetValue(OperatorLimit.POS_DATA_END);
            }
        }

            /// <summary>
        /// 零售POS当日终收银数据查询
        /// </summary>
        public static bool LIMIT_POS_SALE_FLOWDATA_QUERY
        {
            get
            {
                // This flag and the GETMONEY flow-data flag below read two different keys, so the
                // two flow-data queries can be allowed separately.
                return Limit.GetValue(OperatorLimit.POS_SALE_FLOWDATA_QUERY);
            }
        }
        
            /// <summary>
        /// 零售POS历史终收银数据查询
        /// </summary>
        public static bool LIMIT_POS_GETMONEY_FLOWDATA_QUERY
        {
            get
            {
                return Limit.GetValue(OperatorLimit.POS_GETMONEY_FLOWDATA_QUERY);
            }
        }
        
            /// <summary>
        /// POS当前班组对帐
        /// </summary>
        public static bool LIMIT_POS_CHECK_DRAFT_QUERY
        {
            get
            {
                return Limit.GetValue(OperatorLimit.POS_CHECK_DRAFT_QUERY);
            }
        }
        
            /// <summary>
        /// 商品编号过滤
        /// </summary>
        public static bool LIMIT_PTYPE_ENTRYCODE_QUERY
        {
            // Per-field query flags for the PTYPE prefix start here. Each field has its own key
            // and getter, so no flag implies another, and code gating several fields has to read
            // each property in turn.
            get
            {
                return Limit.GetValue(OperatorLimit.PTYPE_ENTRYCODE_QUERY);
            }
        }
        
            /// <summary>
        /// 商品规格过滤
        /// </summary>
        public static bool LIMIT_PTYPE_STANDARD_QUERY
        {
            get
            {
                return Limit.GetValue(OperatorLimit.PTYPE_STANDARD_QUERY);
            }
        }
        
            /// <summary>
        /// 商品型号过滤
        /// </summary>
        public static bool LIMIT_PTYPE_TYPE_QUERY
        {
            get
            {
                return Limit.GetValue(OperatorLimit.PTYPE_TYPE_QUERY);
            }
        }
        
            /// <summary>
        /// 商品产地过滤
        /// </summary>
        public static bool LIMIT_PTYPE_AREA_QUERY
        {
            get
            {
                return Limit.GetValue(OperatorLimit.PTYPE_AREA_QUERY);
            }
        }
        
            /// <summary>
        /// 商品有效期过滤
        /// </summary>
        public static bool LIMIT_PTYPE_USEFULLIFEDAY_QUERY
        {
            get
            {
                return Limit.GetValue(OperatorLimit.PTYPE_USEFULLIFEDAY_QUERY);
            }
        }
        
            /// <summary>
        /// 商品单位1过滤
        /// </summary>
        public static bool LIMIT_PTYPE_UNITONE_QUERY
        {
            get
            {
                return Limit.GetValue(OperatorLimit.PTYPE_UNITONE_QUERY);
            }
        }
        
            /// <summary>
        /// 商品单位2过滤
        /// </summary>
        public static bool LIMIT_PTYPE_UNITTWO_QUERY
        {
            get
            {
                return Limit.GetValue(OperatorLimit.PTYPE_UNITTWO_QUERY);
            }
        }
        
            /// <summary>
        /// 商品拼音过滤
        /// </summary>
        public static bool LIMIT_PTYPE_PYCODE_QUERY
        {
            get
            {
                return Limit.GetValue(OperatorLimit.PTYPE_PYCODE_QUERY);
            }
        }
        
            /// <summary>
        /// 商品备注过滤
        /// </summary>
        public static bool LIMIT_PTYPE_COMMENT_QUERY
        {
            get
            {
                return Limit.GetValue(OperatorLimit.PTYPE_COMMENT_QUERY);
            }
        }
        
            /// <summary>
        /// 商品进价过滤1
        /// </summary>
        public static bool LIMIT_PTYPE_PREBUYPRICE1_QUERY
        {
            // The five buy-price levels have one property each rather than an indexed lookup. A
            // caller choosing a level by number must map it to the right property itself, and a
            // sixth level would need a new key and property.
            get
            {
                return Limit.GetValue(OperatorLimit.PTYPE_PREBUYPRICE1_QUERY);
            }
        }
        
            /// <summary>
        /// 商品进价过滤2
        /// </summary>
        public static bool LIMIT_PTYPE_PREBUYPRICE2_QUERY
        {
            get
            {
                return Limit.GetValue(OperatorLimit.PTYPE_PREBUYPRICE2_QUERY);
            }
        }
        
            /// <summary>
        /// 商品进价过滤3
        /// </summary>
        public static bool LIMIT_PTYPE_PREBUYPRICE3_QUERY
        {
            get
            {
                return Limit.GetValue(OperatorLimit.PTYPE_PREBUYPRICE3_QUERY);
            }
        }
        
            /// <summary>
        /// 商品进价过滤4
        /// </summary>
        public static bool LIMIT_PTYPE_PREBUYPRICE4_QUERY
        {
            get
            {
                return Limit.GetValue(OperatorLimit.PTYPE_PREBUYPRICE4_QUERY);
            }
        }
        
            /// <summary>
        /// 商品进价过滤5
        /// </summary>
        public static bool LIMIT_PTYPE_PREBUYPRICE5_QUERY
        {
            get
            {
                return Limit.GetValue(OperatorLimit.PTYPE_PREBUYPRICE5_QUERY);
            }
        }
        
            /// <summary>
        /// 商品售价过滤1
        /// </summary>
        public static bool LIMIT_PTYPE_PRESALEPRICE1_QUERY
        {
            // Sale-price levels run from 1 to 10, twice as many as the buy levels. Each reads a
            // separately numbered key, and no single property covers all ten.
            get
            {
                return Limit.GetValue(OperatorLimit.PTYPE_PRESALEPRICE1_QUERY);
            }
        }
        
            /// <summary>
        /// 商品售价过滤2
        /// </summary>
        public static bool LIMIT_PTYPE_PRESALEPRICE2_QUERY
        {
            get
            {
                return Limit.GetValue(OperatorLimit.PTYPE_PRESALEPRICE2_QUERY);
            }
        }
        
            /// <summary>
        /// 商品售价过滤3
        /// </summary>
        public static bool LIMIT_PTYPE_PRESALEPRICE3_QUERY
        {
            get
            {
                return Limit.GetValue(OperatorLimit.PTYPE_PRESALEPRICE3_QUERY);
            }
        }
        
            /// <summary>
        /// 商品售价过滤4
        /// </summary>
        public static bool LIMIT_PTYPE_PRESALEPRICE4_QUERY
        {
            get
            {
                return Limit.GetValue(OperatorLimit.PTYPE_PRESALEPRICE4_QUERY);
            }
        }
        
            /// <summary>
        /// 商品售价过滤5
        /// </summary>
        public static bool LIMIT_PTYPE_PRESALEPRICE5_QUERY
        {
            get
            {
                return Limit.GetValue(OperatorLimit.PTYPE_PRESALEPRICE5_QUERY);
            }
        }
        
            /// <summary>
        /// 商品售价过滤6
        /// </summary>
        public static bool LIMIT_PTYPE_PRESALEPRICE6_QUERY
        {
            get
            {
                return Limit.GetValue(OperatorLimit.PTYPE_PRESALEPRICE6_QUERY);
            }
        }
        
            /// <summary>
        /// 商品售价过滤7
        /// </summary>
        public static bool LIMIT_PTYPE_PRESALEPRICE7_QUERY
        {
            get
            {
                return Limit.GetValue(OperatorLimit.PTYPE_PRESALEPRICE7_QUERY);
            }
        }
        
            /// <summary>
        /// 商品售价过滤8
        /// </summary>
        public static bool LIMIT_PTYPE_PRESALEPRICE8_QUERY
        {
            get
            {
                return Limit.GetValue(OperatorLimit.PTYPE_PRESALEPRICE8_QUERY);
            }
        }
        
            /// <summary>
        /// 商品售价过滤9
        /// </summary>
        public static bool LIMIT_PTYPE_PRESALEPRICE9_QUERY
        {
            get
            {
                return Limit.GetValue(OperatorLimit.PTYPE_PRESALEPRICE9_QUERY);
            }
        }
        
            /// <summary>
        /// 商品售价过滤10
        /// </summary>
        public static bool LIMIT_PTYPE_PRESALEPRICE10_QUERY
        {
            get
            {
                return Limit.GetValue(OperatorLimit.PTYPE_PRESALEPRICE10_QUERY);
            }
        }
        
            /// <summary>
        /// 商品最高进价过滤
        /// </summary>
        public static bool LIMIT_PTYPE_MAXBUYPRICE_QUERY
        {
            // The max-buy-price filter is its own key and is not derived from the five numbered
            // buy-price flags above.
            get
            {
                return Limit.GetValue(OperatorLimit.PTYPE_MAXBUYPRICE_QUERY);
            }
        }
        
            /// <summary>
        /// 厂家限价过滤
        /// </summary>
        public static bool LIMIT_PTYPE_MACSALEPRICE_QUERY
        {
            // MACSALEPRICE and the RETAILPRICE and LOWSALEPRICE flags below each read their own
            // key, separate from the numbered sale-price flags.
            get
            {
                return Limit.GetValue(OperatorLimit.PTYPE_MACSALEPRICE_QUERY);
            }
        }
        
            /// <summary>
        /// 零售价过滤
        /// </summary>
        public static bool LIMIT_PTYPE_RETAILPRICE_QUERY
        {
            get
            {
                return Limit.GetValue(OperatorLimit.PTYPE_RETAILPRICE_QUERY);
            }
        }
        
            /// <summary>
        /// 最低售价过滤
        /// </summary>
        public static bool LIMIT_PTYPE_LOWSALEPRICE_QUERY
        {
            get
            {
                return Limit.GetValue(OperatorLimit.PTYPE_LOWSALEPRICE_QUERY);
            }
        }
        
            /// <summary>
        /// 电话1过滤
        /// </summary>
        public static bool LIMIT_BTYPE_TEL1_QUERY
        {
            // BTYPE field flags start here and follow the same rule as the PTYPE run: one field,
            // one key, one getter.
            get
            {
                return Limit.GetValue(OperatorLimit.BTYPE_TEL1_QUERY);
            }
        }
        
            /// <summary>
        /// 电话2过滤
        /// </summary>
        public static bool LIMIT_BTYPE_TEL2_QUERY
        {
            get
            {
                return Limit.GetValue(OperatorLimit.BTYPE_TEL2_QUERY);
            }
        }
        
            /// <summary>
        /// 电话3过滤
        /// </summary>
        public static bool LIMIT_BTYPE_TEL3_QUERY
        {
            get
            {
                return Limit.GetValue(OperatorLimit.BTYPE_TEL3_QUERY);
            }
        }
        
            /// <summary>
        /// 电话和地址过滤
        /// </summary>
        public static bool LIMIT_BTYPE_TELANDADDRESS_QUERY
        {
            // The combined telephone-and-address flag reads a key of its own. It is not computed
            // from TEL1 to TEL3, so it can differ from all three.
            get
            {
                return Limit.GetValue(OperatorLimit.BTYPE_TELANDADDRESS_QUERY);
            }
        }
        
            /// <summary>
        /// 邮政编码过滤
        /// </summary>
        public static bool LIMIT_BTYPE_POSTCODE_QUERY
        {
            get
            {
                return Limit.GetValue(OperatorLimit.BTYPE_POSTCODE_QUERY);
            }
        }
        
            /// <summary>
        /// WWW过滤
        /// </summary>
        public static bool LIMIT_BTYPE_WWW_QUERY
        {
            get
            {
                return Limit.GetValue(OperatorLimit.BTYPE_WWW_QUERY);
            }
        }
        
            /// <summary>
        /// EMAIL过滤
        /// </summary>
        public static bool LIMIT_BTYPE_EMAIL_QUERY
        {
            get
            {
                return Limit.GetValue(OperatorLimit.BTYPE_EMAIL_QUERY);
            }
        }
        
            /// <summary>
        /// FAX传真过滤
        /// </summary>
        public static bool LIMIT_BTYPE_FAX_QUERY
        {
            get
            {
                return Limit.GetValue(OperatorLimit.BTYPE_FAX_QUERY);
            }
        }
        
            /// <summary>
        /// 地区过滤
        /// </summary>
        public static bool LIMIT_BTYPE_AREATYPENAME_QUERY
        {
            get
            {
                return Limit.GetValue(OperatorLimit.BTYPE_AREATYPENAME_QUERY);
            }
        }
        
            /// <summary>
        /// 纳税人识别号过滤
        /// </summary>
        public static bool LIMIT_BTYPE_TAXNUMBER_QUERY
        {
            get
            {
                return Limit.GetValue(OperatorLimit.BTYPE_TAXNUMBER_QUERY);
            }
        }
        
            /// <summary>
        /// 开户银行过滤
        /// </summary>
        public static bool LIMIT_BTYPE_BANK_QUERY
        {
            get
            {
                return Limit.GetValue(OperatorLimit.BTYPE_BANK_QUERY);
            }
        }
        
            /// <summary>
        /// 银行户名过滤
        /// </summary>
        public static bool LIMIT_BTYPE_BANKNAME_QUERY
        {
            get
            {
                return Limit.GetValue(OperatorLimit.BTYPE_BANKNAME_QUERY);
            }
        }
        
            /// <summary>
        /// 银行账户过滤
        /// </summary>
        public static bool LIMIT_BTYPE_BANKANDACOUNT_QUERY
        {
            // Likewise, BANKANDACOUNT has its own key and is not the conjunction of the bank and
            // bank-name flags just above.
            get
            {
                return Limit.GetValue(OperatorLimit.BTYPE_BANKANDACOUNT_QUERY);
            }
        }
        
            /// <summary>
        /// 联系人1过滤
        /// </summary>
        public static bool LIMIT_BTYPE_LINKMAN1_QUERY
        {
            // Contact details come in two numbered sets: LINKMAN, LINKTEL and LINKMOBILE with
            // suffix 1, then with suffix 2. Each field is a distinct key, and no flag covers a
            // whole set.
            get
            {
                return Limit.GetValue(OperatorLimit.BTYPE_LINKMAN1_QUERY);
            }
        }
        
            /// <summary>
        /// 联系电话1过滤
        /// </summary>
        public static bool LIMIT_BTYPE_LINKTEL1_QUERY
        {
            get
            {
                return Limit.GetValue(OperatorLimit.BTYPE_LINKTEL1_QUERY);
            }
        }
        
            /// <summary>
        /// 联系手机1过滤
        /// </summary>
        public static bool LIMIT_BTYPE_LINKMOBILE1_QUERY
        {
            get
            {
                return Limit.GetValue(OperatorLimit.BTYPE_LINKMOBILE1_QUERY);
            }
        }
        
            /// <summary>
        /// 联系人2过滤
        /// </summary>
        public static bool LIMIT_BTYPE_LINKMAN2_QUERY
        {
            get
            {
                return Limit.GetValue(OperatorLimit.BTYPE_LINKMAN2_QUERY);
            }
        }
        
            /// <summary>
        /// 联系电话2过滤
        /// </summary>
        public static bool LIMIT_BTYPE_LINKTEL2_QUERY
        {
            get
            {
                return Limit.GetValue(OperatorLimit.BTYPE_LINKTEL2_QUERY);
            }
        }
        
            /// <summary>
        /// 联系手机2过滤
        /// </summary>
        public static bool LIMIT_BTYPE_LINKMOBILE2_QUERY
        {
            get
            {
                return Limit.GetValue(OperatorLimit.BTYPE_LINKMOBILE2_QUERY);
            }
        }
        
            /// <summary>
        /// 拼音简称过滤
        /// </summary>
        public static bool LIMIT_BTYPE_PYCODE_QUERY
        {
            get
            {
                return Limit.GetValue(OperatorLimit.BTYPE_PYCODE_QUERY);
            }
        }
        
            /// <summary>
        /// 备注过滤
        /// </summary>
        public static bool LIMIT_BTYPE_COMMENT_QUERY
        {
            get
            {
                return Limit.GetValue(OperatorLimit.BTYPE_COMMENT_QUERY);
            }
        }
        
            /// <summary>
        /// 信用额度过滤
        /// </summary>
        public static bool LIMIT_BTYPE_ARLIMITTIME_QUERY
        {
            // The ARLIMITTIME flag and the PAYMENTLTIME flag below read two separate keys, and
            // neither controls the other.
            get
            {
                return Limit.GetValue(OperatorLimit.BTYPE_ARLIMITTIME_QUERY);
            }
        }
        
            /// <summary>
        /// 信用天数过滤
        /// </summary>
        public static bool LIMIT_BTYPE_PAYMENTLTIME_QUERY
        {
            get
            {
                return Limit.GetValue(OperatorLimit.BTYPE_PAYMENTLTIME_QUERY);
            }
        }
        
            /// <summary>
        /// 销售折扣过滤
        /// </summary>
        public static bool LIMIT_BTYPE_SALEZEKOU_QUERY
        {
            get
            {
                return Limit.GetValue(OperatorLimit.BTYPE_SALEZEKOU_QUERY);
            }
        }
        
            /// <summary>
        /// 采购折扣过滤
        /// </summary>
        public static bool LIMIT_BTYPE_BUYZEKOU_QUERY
        {
            get
            {
                return Limit.GetValue(OperatorLimit.BTYPE_BUYZEKOU_QUERY);
            }
        }
        
            /// <summary>
        /// 联系员工过滤
        /// </summary>
        public static bool LIMIT_BTYPE_LINKEMPLOYEE_QUERY
        {
            get
            {
                return Limit.GetValue(OperatorLimit.BTYPE_LINKEMPLOYEE_QUERY);
            }
        }
        
            /// <summary>
        /// 生日过滤
        /// </summary>
        public static bool LIMIT_ETYPE_BIRTHDAY_QUERY
        {
            // ETYPE field flags start here. Several summaries in this and the following runs
            // repeat text used under other prefixes, such as phone, postcode, comment and pinyin.
            // The prefix in the property name, not the summary, decides which key is read.
            get
            {
                return Limit.GetValue(OperatorLimit.ETYPE_BIRTHDAY_QUERY);
            }
        }
        
            /// <summary>
        /// 电话过滤
        /// </summary>
        public static bool LIMIT_ETYPE_TEL_QUERY
        {
            // This ETYPE phone flag is separate from the KTYPE, DTYPE and STYPE phone flags below,
            // even though their summaries match. Each reads its own prefixed key.
            get
            {
                return Limit.GetValue(OperatorLimit.ETYPE_TEL_QUERY);
            }
        }
        
            /// <summary>
        /// 手机过滤
        /// </summary>
        public static bool LIMIT_ETYPE_MOB_QUERY
        {
            get
            {
                return Limit.GetValue(OperatorLimit.ETYPE_MOB_QUERY);
            }
        }
        
            /// <summary>
        /// 邮箱地址过滤
        /// </summary>
        public static bool LIMIT_ETYPE_MAIL_QUERY
        {
            get
            {
                return Limit.GetValue(OperatorLimit.ETYPE_MAIL_QUERY);
            }
        }
        
            /// <summary>
        /// 职务过滤
        /// </summary>
        public static bool LIMIT_ETYPE_JOB_QUERY
        {
            get
            {
                return Limit.GetValue(OperatorLimit.ETYPE_JOB_QUERY);
            }
        }
        
            /// <summary>
        /// 邮政编码过滤
        /// </summary>
        public static bool LIMIT_ETYPE_POSTCODE_QUERY
        {
            get
            {
                return Limit.GetValue(OperatorLimit.ETYPE_POSTCODE_QUERY);
            }
        }
        
            /// <summary>
        /// 地址过滤
        /// </summary>
        public static bool LIMIT_ETYPE_ADDRESS_QUERY
        {
            get
            {
                return Limit.GetValue(OperatorLimit.ETYPE_ADDRESS_QUERY);
            }
        }
        
            /// <summary>
        /// 所属部门过滤
        /// </summary>
        public static bool LIMIT_ETYPE_DEPARTMENT_QUERY
        {
            get
            {
                return Limit.GetValue(OperatorLimit.ETYPE_DEPARTMENT_QUERY);
            }
        }
        
            /// <summary>
        /// 所属车组过滤
        /// </summary>
        public static bool LIMIT_ETYPE_TEAM_QUERY
        {
            get
            {
                return Limit.GetValue(OperatorLimit.ETYPE_TEAM_QUERY);
            }
        }
        
            /// <summary>
        /// 拼音过滤
        /// </summary>
        public static bool LIMIT_ETYPE_PYCODE_QUERY
        {
            get
            {
                return Limit.GetValue(OperatorLimit.ETYPE_PYCODE_QUERY);
            }
        }
        
            /// <summary>
        /// 备注过滤
        /// </summary>
        public static bool LIMIT_ETYPE_COMMENT_QUERY
        {
            get
            {
                return Limit.GetValue(OperatorLimit.ETYPE_COMMENT_QUERY);
            }
        }
        
            /// <summary>
        /// 销售优惠过滤
        /// </summary>
        public static bool LIMIT_ETYPE_YOUHUIPRICE_QUERY
        {
            get
            {
                return Limit.GetValue(OperatorLimit.ETYPE_YOUHUIPRICE_QUERY);
            }
        }
        
            /// <summary>
        /// 提成过滤
        /// </summary>
        public static bool LIMIT_ETYPE_TICENG_QUERY
        {
            get
            {
                return Limit.GetValue(OperatorLimit.ETYPE_TICENG_QUERY);
            }
        }
        
            /// <summary>
        /// 名称过滤
        /// </summary>
        public static bool LIMIT_KTYPE_NAME_QUERY
        {
            // KTYPE field flags start here. The NAME flag has no PTYPE, BTYPE or ETYPE counterpart
            // in this file, while DTYPE and ATYPE each have one.
            get
            {
                return Limit.GetValue(OperatorLimit.KTYPE_NAME_QUERY);
            }
        }
        
            /// <summary>
        /// 地址过滤
        /// </summary>
        public static bool LIMIT_KTYPE_ADDRESS_QUERY
        {
            get
            {
                return Limit.GetValue(OperatorLimit.KTYPE_ADDRESS_QUERY);
            }
        }
        
            /// <summary>
        /// 电话过滤
        /// </summary>
        public static bool LIMIT_KTYPE_TEL_QUERY
        {
            get
            {
                return Limit.GetValue(OperatorLimit.KTYPE_TEL_QUERY);
            }
        }
        
            /// <summary>
        /// 联系人过滤
        /// </summary>
        public static bool LIMIT_KTYPE_LINKMAN_QUERY
        {
            get
            {
                return Limit.GetValue(OperatorLimit.KTYPE_LINKMAN_QUERY);
            }
        }
        
            /// <summary>
        /// 拼音过滤
        /// </summary>
        public static bool LIMIT_KTYPE_PYCODE_QUERY
        {
            get
            {
                return Limit.GetValue(OperatorLimit.KTYPE_PYCODE_QUERY);
            }
        }
        
            /// <summary>
        /// 备注过滤
        /// </summary>
        public static bool LIMIT_KTYPE_COMMENT_QUERY
        {
            get
            {
                return Limit.GetValue(OperatorLimit.KTYPE_COMMENT_QUERY);
            }
        }
        
            /// <summary>
        /// 名称过滤
        /// </summary>
        public static bool LIMIT_DTYPE_NAME_QUERY
        {
            // The DTYPE field flags cover six fields (name, phone, fax, contact, pinyin and
            // comment), each with its own key.
            get
            {
                return Limit.GetValue(OperatorLimit.DTYPE_NAME_QUERY);
            }
        }
        
            /// <summary>
        /// 电话过滤
        /// </summary>
        public static bool LIMIT_DTYPE_TEL_QUERY
        {
            get
            {
                return Limit.GetValue(OperatorLimit.DTYPE_TEL_QUERY);
            }
        }
        
            /// <summary>
        /// 传真过滤
        /// </summary>
        public static bool LIMIT_DTYPE_FAX_QUERY
        {
            get
            {
                return Limit.GetValue(OperatorLimit.DTYPE_FAX_QUERY);
            }
        }
        
            /// <summary>
        /// 联系人过滤
        /// </summary>
        public static bool LIMIT_DTYPE_LINKMAN_QUERY
        {
            get
            {
                return Limit.GetValue(OperatorLimit.DTYPE_LINKMAN_QUERY);
            }
        }
        
            /// <summary>
        /// 拼音过滤
        /// </summary>
        public static bool LIMIT_DTYPE_PYCODE_QUERY
        {
            get
            {
                return Limit.GetValue(OperatorLimit.DTYPE_PYCODE_QUERY);
            }
        }
        
            /// <summary>
        /// 备注过滤
        /// </summary>
        public static bool LIMIT_DTYPE_COMMENT_QUERY
        {
            get
            {
                return Limit.GetValue(OperatorLimit.DTYPE_COMMENT_QUERY);
            }
        }
        
            /// <summary>
        /// 电话过滤
        /// </summary>
        public static bool LIMIT_STYPE_TEL_QUERY
        {
            // These STYPE field flags are per-field query rights with only a _QUERY suffix. They
            // are separate from the STYPE_TOTAL and STYPE_INNERARQUERY export keys earlier in the
            // file.
            get
            {
                return Limit.GetValue(OperatorLimit.STYPE_TEL_QUERY);
            }
        }
        
            /// <summary>
        /// 联系人过滤
        /// </summary>
        public static bool LIMIT_STYPE_LINKMAN_QUERY
        {
            get
            {
                return Limit.GetValue(OperatorLimit.STYPE_LINKMAN_QUERY);
            }
        }
        
            /// <summary>
        /// 客户自定义1过滤
        /// </summary>
        public static bool LIMIT_STYPE_BTYPE1FULL_QUERY
        {
            // BTYPE1FULL and BTYPE2FULL are two keys under the STYPE prefix despite the BTYPE text
            // in their names. The STYPE_ part decides which key is read.
            get
            {
                return Limit.GetValue(OperatorLimit.STYPE_BTYPE1FULL_QUERY);
            }
        }
        
            /// <summary>
        /// 供应商自定义2过滤
        /// </summary>
        public static bool LIMIT_STYPE_BTYPE2FULL_QUERY
        {
            get
            {
                return Limit.GetValue(OperatorLimit.STYPE_BTYPE2FULL_QUERY);
            }
        }
        
            /// <summary>
        /// 商品价格类型过滤
        /// </summary>
        public static bool LIMIT_STYPE_PRICETUYPEFULL_QUERY
        {
            get
            {
                return Limit.GetValue(OperatorLimit.STYPE_PRICETUYPEFULL_QUERY);
            }
        }
        
            /// <summary>
        /// 拼音过滤
        /// </summary>
        public static bool LIMIT_STYPE_PYCODE_QUERY
        {
            get
            {
                return Limit.GetValue(OperatorLimit.STYPE_PYCODE_QUERY);
            }
        }
        
            /// <summary>
        /// 名称过滤
        /// </summary>
        public static bool LIMIT_ATYPE_NAME_QUERY
        {
            // The ATYPE field flags close the file with name and contact. Their summaries match
            // those of the DTYPE and KTYPE flags, so rely on the prefix to tell them apart.
            get
            {
                return Limit.GetValue(OperatorLimit.ATYPE_NAME_QUERY);
            }
        }
        
            /// <summary>
        /// 联系人过滤
        /// </summary>
        public static bool LIMIT_ATYPE_LINKMAN_QUERY
        {
            // A new flag follows the same shape as this last one: a static get-only property
            // returning Limit.GetValue for one OperatorLimit key.
            get
            {
                return Limit.GetValue(OperatorLimit.ATYPE_LINKMAN_QUERY);
            }
        }
}
}
