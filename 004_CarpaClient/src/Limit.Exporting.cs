/*
 * Exposes the operator's export, import and print permissions as read-only static bool properties
 * on the partial class Limit, which this declaration also lists as implementing
 * IClientCacheConsumer. Each getter passes the OperatorLimit member of the same name to
 * Limit.GetValue and returns that bool unchanged, so every check funnels through that one method
 * and nothing here stores, combines or negates values. No getter depends on another or on call
 * order, and each read is a separate GetValue call. The export flags come first; a print block
 * follows that repeats most of the later export flags in the same order, then ends with print
 * flags that have no export twin here.
 */
using Galbenia.Windows.Common;
using CarpaServer.Common.Proxy;
using Carpa.Silverlight;

namespace CarpaClient
{
    public partial class Limit : IClientCacheConsumer
    {
        /// <summary>
        /// First of 43 export flags, running through LIMIT_QP_VIPXCCZ_BILL_EXPORT, that have no
        /// print counterpart in this file, because the print block below starts only at the
        /// three-packets bill flag. Adding a print check for any of them needs both a new property
        /// here and a matching OperatorLimit member.
        /// </summary>
        public static bool LIMIT_QP_REPAIR_INTPRICE_EXPORT
        {
            get
            {
                // The value comes straight from GetValue with no default or inversion. Whatever
                // that method answers for this member is what callers see, and since there is no
                // setter, no caller can override the flag through this property.
                return Limit.GetValue(OperatorLimit.LIMIT_QP_REPAIR_INTPRICE_EXPORT);
            }
        }

        /// <summary>
        /// Like every property in the file, this one is worked out again on each read. Two reads of
        /// LIMIT_QP_CALLBACK_EXPORT are two GetValue calls, so code that needs one steady answer
        /// across a longer operation should read it once into a local.
        /// </summary>
        public static bool LIMIT_QP_CALLBACK_EXPORT
        {
            get
            {
                return Limit.GetValue(OperatorLimit.LIMIT_QP_CALLBACK_EXPORT);
            }
        }

        /// <summary>
        /// The property name and the OperatorLimit member it passes are spelled the same. That lets
        /// a reader find the key behind any flag by name alone, but a rename on one side does not
        /// carry over to the other.
        /// </summary>
        public static bool LIMIT_QP_FIRSTREPAIR_EXPORT
        {
            get
            {
                return Limit.GetValue(OperatorLimit.LIMIT_QP_FIRSTREPAIR_EXPORT);
            }
        }

        public static bool LIMIT_QP_RECEPTIONREG_EXPORT
        {
            get
            {
                // Only the argument selects which permission is read. Renaming this property
                // leaves the lookup intact but breaks callers that use the old name, while
                // changing the argument to a name OperatorLimit lacks stops the build.
                return Limit.GetValue(OperatorLimit.LIMIT_QP_RECEPTIONREG_EXPORT);
            }
        }

        public static bool LIMIT_MATERIALOUTSTOCK_EXPORT
        {
            get
            {
                // Worked example of the shared pattern: reading
                // Limit.LIMIT_MATERIALOUTSTOCK_EXPORT evaluates
                // GetValue(OperatorLimit.LIMIT_MATERIALOUTSTOCK_EXPORT). If that call returns
                // false, the property returns false and the caller's export check fails.
                return Limit.GetValue(OperatorLimit.LIMIT_MATERIALOUTSTOCK_EXPORT);
            }
        }

        /// <summary>
        /// Outbound and return material stock each have their own flag. A grant on one does not
        /// imply the other, because each passes a different OperatorLimit member.
        /// </summary>
        public static bool LIMIT_MATERIALBACKSTOCK_EXPORT
        {
            get
            {
                return Limit.GetValue(OperatorLimit.LIMIT_MATERIALBACKSTOCK_EXPORT);
            }
        }

        public static bool LIMIT_QP_REPAIRBALANCEBILL_EXPORT
        {
            get
            {
                // Follows the same single-call pattern. Any exception GetValue raises is not
                // caught here and goes straight to the caller of the property.
                return Limit.GetValue(OperatorLimit.LIMIT_QP_REPAIRBALANCEBILL_EXPORT);
            }
        }

        /// <summary>
        /// The flags carry no grouping of their own. Placing one next to related flags in this file
        /// changes nothing at run time, only where a maintainer will look for it.
        /// </summary>
        public static bool LIMIT_BACKINGOUTBILL_EXPORT
        {
            get
            {
                return Limit.GetValue(OperatorLimit.LIMIT_BACKINGOUTBILL_EXPORT);
            }
        }

        public static bool LIMIT_QP_SUCCORBILL_EXPORT
        {
            get
            {
                // As with the others, this flag is independent of LIMIT_SUCCORBILL_QUERY_EXPORT
                // further down. Checking one tells nothing about the other.
                return Limit.GetValue(OperatorLimit.LIMIT_QP_SUCCORBILL_EXPORT);
            }
        }

        /// <summary>
        /// Tool inbound and outbound stock exports are two separate lookups. A screen that covers
        /// both directions must test both properties.
        /// </summary>
        public static bool LIMIT_TOOLINSTOCK_EXPORT
        {
            get
            {
                return Limit.GetValue(OperatorLimit.LIMIT_TOOLINSTOCK_EXPORT);
            }
        }

        public static bool LIMIT_TOOLOUTSTOCK_EXPORT
        {
            get
            {
                return Limit.GetValue(OperatorLimit.LIMIT_TOOLOUTSTOCK_EXPORT);
            }
        }

        /// <summary>
        /// The car-wash flags come in three forms here: this bill-level one, plus the report and
        /// check-report flags below. Each forwards a different OperatorLimit member.
        /// </summary>
        public static bool LIMIT_QP_CARWASH_EXPORT
        {
            get
            {
                return Limit.GetValue(OperatorLimit.LIMIT_QP_CARWASH_EXPORT);
            }
        }

        public static bool LIMIT_WX_BUG_QUERY_EXPORT
        {
            get
            {
                // Follows the same pattern as the others: one GetValue call and a direct return.
                // The name is kept exactly as it stands so that it matches its OperatorLimit
                // member.
                return Limit.GetValue(OperatorLimit.LIMIT_WX_BUG_QUERY_EXPORT);
            }
        }

        /// <summary>
        /// The odd spelling is shared with the OperatorLimit member it reads. Correcting it in only
        /// one place would either break callers of this property or stop the build at the argument.
        /// </summary>
        public static bool LIMIT_QP_REPARIROPRATIONREPORT_EXPORT
        {
            get
            {
                return Limit.GetValue(OperatorLimit.LIMIT_QP_REPARIROPRATIONREPORT_EXPORT);
            }
        }

        public static bool LIMIT_QP_REPAIRITEMSANSI_EXPORT
        {
            get
            {
                // Like every getter here, it takes no parameters and has no side effects of its
                // own. Anything it costs or changes comes from GetValue alone.
                return Limit.GetValue(OperatorLimit.LIMIT_QP_REPAIRITEMSANSI_EXPORT);
            }
        }

        public static bool LIMIT_QP_FIRSTREPAIRREPORT_EXPORT
        {
            get
            {
                // Distinct from LIMIT_QP_FIRSTREPAIR_EXPORT above, which passes a different
                // OperatorLimit member. Granting one does not grant the other.
                return Limit.GetValue(OperatorLimit.LIMIT_QP_FIRSTREPAIRREPORT_EXPORT);
            }
        }

        public static bool LIMIT_QP_REPAIRETYPEANSI_EXPORT
        {
            get
            {
                return Limit.GetValue(OperatorLimit.LIMIT_QP_REPAIRETYPEANSI_EXPORT);
            }
        }

        public static bool LIMIT_QP_CYCLEQUERY_EXPORT
        {
            get
            {
                // Follows the same pattern; the argument and the property name match letter for
                // letter.
                return Limit.GetValue(OperatorLimit.LIMIT_QP_CYCLEQUERY_EXPORT);
            }
        }

        public static bool LIMIT_QP_CARWASHREPORT_EXPORT
        {
            get
            {
                // Report-level export flag for car washing. It sits beside the bill-level
                // LIMIT_QP_CARWASH_EXPORT but is looked up on its own.
                return Limit.GetValue(OperatorLimit.LIMIT_QP_CARWASHREPORT_EXPORT);
            }
        }

        public static bool LIMIT_QP_CARWASHCHECKREPORT_EXPORT
        {
            get
            {
                return Limit.GetValue(OperatorLimit.LIMIT_QP_CARWASHCHECKREPORT_EXPORT);
            }
        }

        public static bool LIMIT_RECEPATION_QUERY_EXPORT
        {
            get
            {
                // From here the names carry a QUERY marker. The mechanism does not change: a
                // single GetValue call with the like-named OperatorLimit member.
                return Limit.GetValue(OperatorLimit.LIMIT_RECEPATION_QUERY_EXPORT);
            }
        }

        public static bool LIMIT_BACKINGOUT_QUERY_EXPORT
        {
            get
            {
                return Limit.GetValue(OperatorLimit.LIMIT_BACKINGOUT_QUERY_EXPORT);
            }
        }

        public static bool LIMIT_REPAIROPERATION_QUERY_EXPORT
        {
            get
            {
                // This query export flag is separate from the report export flag
                // LIMIT_QP_REPARIROPRATIONREPORT_EXPORT above, even though both names refer to
                // repair operations.
                return Limit.GetValue(OperatorLimit.LIMIT_REPAIROPERATION_QUERY_EXPORT);
            }
        }

        public static bool LIMIT_STOPITEMS_QUERY_EXPORT
        {
            get
            {
                return Limit.GetValue(OperatorLimit.LIMIT_STOPITEMS_QUERY_EXPORT);
            }
        }

        public static bool LIMIT_EXPIRENOCOMPLETE_QUERY_EXPORT
        {
            get
            {
                // Follows the same pattern. A false result here has no effect unless the calling
                // screen checks this property before it exports.
                return Limit.GetValue(OperatorLimit.LIMIT_EXPIRENOCOMPLETE_QUERY_EXPORT);
            }
        }

        public static bool LIMIT_PICKINGBILL_QUERY_EXPORT
        {
            get
            {
                // Picking-bill export and the ptype picking-bill export below are two separate
                // lookups, not one flag seen two ways.
                return Limit.GetValue(OperatorLimit.LIMIT_PICKINGBILL_QUERY_EXPORT);
            }
        }

        public static bool LIMIT_PTYPEPICKINGBILL_QUERY_EXPORT
        {
            get
            {
                return Limit.GetValue(OperatorLimit.LIMIT_PTYPEPICKINGBILL_QUERY_EXPORT);
            }
        }

        public static bool LIMIT_BALANCEBILL_QUERY_EXPORT
        {
            get
            {
                // Query-level export for balance bills. It is looked up apart from
                // LIMIT_QP_REPAIRBALANCEBILL_EXPORT near the top.
                return Limit.GetValue(OperatorLimit.LIMIT_BALANCEBILL_QUERY_EXPORT);
            }
        }

        public static bool LIMIT_SUCCORBILL_QUERY_EXPORT
        {
            get
            {
                return Limit.GetValue(OperatorLimit.LIMIT_SUCCORBILL_QUERY_EXPORT);
            }
        }

        public static bool LIMIT_REPAIRCOST_ANSI_EXPORT
        {
            get
            {
                // Follows the same single GetValue forwarding, with no caching or fallback value.
                return Limit.GetValue(OperatorLimit.LIMIT_REPAIRCOST_ANSI_EXPORT);
            }
        }

        public static bool LIMIT_REPAIROPERATORTYPE_QUERY_EXPORT
        {
            get
            {
                return Limit.GetValue(OperatorLimit.LIMIT_REPAIROPERATORTYPE_QUERY_EXPORT);
            }
        }

        public static bool LIMIT_OUTSERVICECAR_QUERY_EXPORT
        {
            get
            {
                // Follows the same pattern. Each read reaches GetValue afresh, so a permission
                // change that GetValue reflects shows up on the next read.
                return Limit.GetValue(OperatorLimit.LIMIT_OUTSERVICECAR_QUERY_EXPORT);
            }
        }

        public static bool LIMIT_REPAIRJDCARTIMES_QUERY_EXPORT
        {
            get
            {
                return Limit.GetValue(OperatorLimit.LIMIT_REPAIRJDCARTIMES_QUERY_EXPORT);
            }
        }

        public static bool LIMIT_CAREEPAIRCONTDION_QUERY_EXPORT
        {
            get
            {
                // The spelling stands as given and must match OperatorLimit exactly for the
                // argument to compile.
                return Limit.GetValue(OperatorLimit.LIMIT_CAREEPAIRCONTDION_QUERY_EXPORT);
            }
        }

        public static bool LIMIT_QP_SALEANDREPAIRINPUTACTION_QUERY_EXPORT
        {
            get
            {
                // One of the longest flag names in the file. The property still only forwards its
                // like-named member to GetValue and adds no logic.
                return Limit.GetValue(OperatorLimit.LIMIT_QP_SALEANDREPAIRINPUTACTION_QUERY_EXPORT);
            }
        }

        public static bool LIMIT_REPAIRSALECOSTFX_QUERY_EXPORT
        {
            get
            {
                return Limit.GetValue(OperatorLimit.LIMIT_REPAIRSALECOSTFX_QUERY_EXPORT);
            }
        }

        public static bool LIMIT_QP_TOOLINPUTSREPORT_EXPORT
        {
            get
            {
                // Report-level tool input export. It is separate from the tool in-stock and
                // out-stock bill flags above.
                return Limit.GetValue(OperatorLimit.LIMIT_QP_TOOLINPUTSREPORT_EXPORT);
            }
        }

        public static bool LIMIT_BESPOKEREPAIR_QUERY_EXPORT
        {
            get
            {
                return Limit.GetValue(OperatorLimit.LIMIT_BESPOKEREPAIR_QUERY_EXPORT);
            }
        }

        public static bool LIMIT_YEJI_FENPEI_EXPORT
        {
            get
            {
                // LIMIT_YEJI_FENPEI_EXPORT and the _SUM variant below are two separate keys. A
                // summary export is not implied by the detail export, and the reverse does not
                // hold either.
                return Limit.GetValue(OperatorLimit.LIMIT_YEJI_FENPEI_EXPORT);
            }
        }

        public static bool LIMIT_YEJI_FENPEI_SUM_EXPORT
        {
            get
            {
                return Limit.GetValue(OperatorLimit.LIMIT_YEJI_FENPEI_SUM_EXPORT);
            }
        }

        public static bool LIMIT_BTYPE_BUY_SORT_EXPORT
        {
            get
            {
                // Follows the same forwarding pattern; nothing ties it to LIMIT_BUYORDER_EXPORT
                // below.
                return Limit.GetValue(OperatorLimit.LIMIT_BTYPE_BUY_SORT_EXPORT);
            }
        }

        public static bool LIMIT_BUYORDER_EXPORT
        {
            get
            {
                return Limit.GetValue(OperatorLimit.LIMIT_BUYORDER_EXPORT);
            }
        }

        public static bool LIMIT_QP_VIPXCCZ_BILL_EXPORT
        {
            get
            {
                // Last of the 43 export-only flags at the top of the file. Everything from the
                // next property on has a print twin further down, apart from the two import flags.
                return Limit.GetValue(OperatorLimit.LIMIT_QP_VIPXCCZ_BILL_EXPORT);
            }
        }

        public static bool LIMIT_QP_THREEPACKETSBILL_EXPORT
        {
            get
            {
                // First export flag mirrored in the print block, where
                // LIMIT_QP_THREEPACKETSBILL_PRINT sits in the same relative position. The two are
                // separate OperatorLimit keys, so granting export does not grant print.
                return Limit.GetValue(OperatorLimit.LIMIT_QP_THREEPACKETSBILL_EXPORT);
            }
        }

        public static bool LIMIT_QP_REPAIRTALKBACK_EXPORT
        {
            get
            {
                return Limit.GetValue(OperatorLimit.LIMIT_QP_REPAIRTALKBACK_EXPORT);
            }
        }

        public static bool LIMIT_INSURANCEBILL_EXPORT
        {
            get
            {
                // The bill-level insurance export is separate from the query-level
                // LIMIT_INSURANCE_BILL_QUERY_EXPORT below.
                return Limit.GetValue(OperatorLimit.LIMIT_INSURANCEBILL_EXPORT);
            }
        }

        public static bool LIMIT_THREEPACKETS_QUERY_EXPORT
        {
            get
            {
                return Limit.GetValue(OperatorLimit.LIMIT_THREEPACKETS_QUERY_EXPORT);
            }
        }

        public static bool LIMIT_PACKETSITEMS_QUERY_EXPORT
        {
            get
            {
                // Items and ptype breakdowns of the packets query each have their own flag, and a
                // screen showing both must check both.
                return Limit.GetValue(OperatorLimit.LIMIT_PACKETSITEMS_QUERY_EXPORT);
            }
        }

        public static bool LIMIT_PACKETSPTYPE_QUERY_EXPORT
        {
            get
            {
                return Limit.GetValue(OperatorLimit.LIMIT_PACKETSPTYPE_QUERY_EXPORT);
            }
        }

        public static bool LIMIT_INSURANCE_BILL_QUERY_EXPORT
        {
            get
            {
                return Limit.GetValue(OperatorLimit.LIMIT_INSURANCE_BILL_QUERY_EXPORT);
            }
        }

        public static bool LIMIT_INSURANCEITEMS_BILL_QUERY_EXPORT
        {
            get
            {
                return Limit.GetValue(OperatorLimit.LIMIT_INSURANCEITEMS_BILL_QUERY_EXPORT);
            }
        }

        public static bool LIMIT_INSURANCEPTYPE_BILL_QUERY_EXPORT
        {
            get
            {
                // Follows the same forwarding pattern and is mirrored by
                // LIMIT_INSURANCEPTYPE_BILL_QUERY_PRINT in the print block.
                return Limit.GetValue(OperatorLimit.LIMIT_INSURANCEPTYPE_BILL_QUERY_EXPORT);
            }
        }

        public static bool LIMIT_REPAIRTALKBACKAWOKE_QUERY_EXPORT
        {
            get
            {
                return Limit.GetValue(OperatorLimit.LIMIT_REPAIRTALKBACKAWOKE_QUERY_EXPORT);
            }
        }

        public static bool LIMIT_REPAIRINTERVIEWCONTION_QUERY_EXPORT
        {
            get
            {
                return Limit.GetValue(OperatorLimit.LIMIT_REPAIRINTERVIEWCONTION_QUERY_EXPORT);
            }
        }

        public static bool LIMIT_INSURANCEEXPIRE_QUERY_EXPORT
        {
            get
            {
                // Follows the same pattern; its print twin is LIMIT_INSURANCEEXPIRE_QUERY_PRINT.
                return Limit.GetValue(OperatorLimit.LIMIT_INSURANCEEXPIRE_QUERY_EXPORT);
            }
        }

        public static bool LIMIT_YEARCHECKALERT_QUERY_EXPORT
        {
            get
            {
                return Limit.GetValue(OperatorLimit.LIMIT_YEARCHECKALERT_QUERY_EXPORT);
            }
        }

        /**
         * <summary>收付款查询权限</summary>
         */

        public static bool LIMIT_GATHERING_SEARCH_EXPORT
        {
            // The same summary comment heads the matching print group further down, and the
            // gathering and pay flags that follow appear there in the same order.
            get
            {
                return Limit.GetValue(OperatorLimit.LIMIT_GATHERING_SEARCH_EXPORT);
            }
        }

        public static bool LIMIT_PAY_SEARCH_EXPORT
        {
            get
            {
                return Limit.GetValue(OperatorLimit.LIMIT_PAY_SEARCH_EXPORT);
            }
        }

        /// <summary>
        /// The STYPE variants are looked up apart from the plain gathering and pay search flags
        /// above them, so each pair needs its own grant.
        /// </summary>
        public static bool LIMIT_GATHERING_SEARCH_STYPE_EXPORT
        {
            get
            {
                return Limit.GetValue(OperatorLimit.LIMIT_GATHERING_SEARCH_STYPE_EXPORT);
            }
        }

        public static bool LIMIT_PAY_SEARCH_STYPE_EXPORT
        {
            get
            {
                return Limit.GetValue(OperatorLimit.LIMIT_PAY_SEARCH_STYPE_EXPORT);
            }
        }

        public static bool LIMIT_BANKMONEY_EXPORT
        {
            get
            {
                // Follows the same single-call pattern; its print twin is LIMIT_BANKMONEY_PRINT.
                return Limit.GetValue(OperatorLimit.LIMIT_BANKMONEY_EXPORT);
            }
        }

        public static bool LIMIT_ACCOUNT_TIME_QUERY_EXPORT
        {
            get
            {
                return Limit.GetValue(OperatorLimit.LIMIT_ACCOUNT_TIME_QUERY_EXPORT);
            }
        }

        //收付款统计查询 导出权限

        public static bool LIMIT_OUTDATE_GATHERING_EXPORT
        {
            get
            {
                // The OUTDATE names for gathering and pay are used exactly as spelled, including
                // PAYHERING, and match their OperatorLimit members letter for letter.
                return Limit.GetValue(OperatorLimit.LIMIT_OUTDATE_GATHERING_EXPORT);
            }
        }

        public static bool LIMIT_OUTDATE_PAYHERING_EXPORT
        {
            get
            {
                return Limit.GetValue(OperatorLimit.LIMIT_OUTDATE_PAYHERING_EXPORT);
            }
        }

        public static bool LIMIT_COMPLETE_ASSAY_EXPORT
        {
            get
            {
                return Limit.GetValue(OperatorLimit.LIMIT_COMPLETE_ASSAY_EXPORT);
            }
        }

        public static bool LIMIT_EMPLOYEEWLDZ_QUERY_EXPORT
        {
            get
            {
                // Follows the same pattern and is mirrored by LIMIT_EMPLOYEEWLDZ_QUERY_PRINT.
                return Limit.GetValue(OperatorLimit.LIMIT_EMPLOYEEWLDZ_QUERY_EXPORT);
            }
        }

        //收款核销管理 导出权限

        public static bool LIMIT_BATCH_GETQUERY_EXPORT
        {
            get
            {
                // Batch receive and batch pay queries have separate export flags, checked
                // independently.
                return Limit.GetValue(OperatorLimit.LIMIT_BATCH_GETQUERY_EXPORT);
            }
        }

        public static bool LIMIT_BATCH_PAYQUERY_EXPORT
        {
            get
            {
                return Limit.GetValue(OperatorLimit.LIMIT_BATCH_PAYQUERY_EXPORT);
            }
        }

        public static bool LIMIT_BILLCHECKE_ARAP_EXPORT
        {
            get
            {
                return Limit.GetValue(OperatorLimit.LIMIT_BILLCHECKE_ARAP_EXPORT);
            }
        }

        public static bool LIMIT_PTYP_SKJSFX_EXPORT
        {
            get
            {
                // The SKJSFX and FKJSFX names stand as given. Each forwards its own member and is
                // mirrored in print.
                return Limit.GetValue(OperatorLimit.LIMIT_PTYP_SKJSFX_EXPORT);
            }
        }

        public static bool LIMIT_PTYP_FKJSFX_EXPORT
        {
            get
            {
                return Limit.GetValue(OperatorLimit.LIMIT_PTYP_FKJSFX_EXPORT);
            }
        }

        //核销往来账及发票登记 导出权限

        public static bool LIMIT_SALE_QUERYACCOUNT_EXPORT
        {
            get
            {
                // Sale and buy account queries are split into two flags, so granting one side does
                // not open the other.
                return Limit.GetValue(OperatorLimit.LIMIT_SALE_QUERYACCOUNT_EXPORT);
            }
        }

        public static bool LIMIT_BUY_QUERYACCOUNT_EXPORT
        {
            get
            {
                return Limit.GetValue(OperatorLimit.LIMIT_BUY_QUERYACCOUNT_EXPORT);
            }
        }

        public static bool LIMIT_ADVANTAGE_SEARCH_EXPORT
        {
            get
            {
                return Limit.GetValue(OperatorLimit.LIMIT_ADVANTAGE_SEARCH_EXPORT);
            }
        }

        public static bool LIMIT_ADVANTAGE_GET_SEARCH_EXPORT
        {
            get
            {
                // Follows the same pattern; the GET variant is a separate key from
                // LIMIT_ADVANTAGE_SEARCH_EXPORT.
                return Limit.GetValue(OperatorLimit.LIMIT_ADVANTAGE_GET_SEARCH_EXPORT);
            }
        }

        public static bool LIMIT_PRICEPROTECT_SEARCH_EXPORT
        {
            get
            {
                return Limit.GetValue(OperatorLimit.LIMIT_PRICEPROTECT_SEARCH_EXPORT);
            }
        }

        public static bool LIMIT_PRICEPROTECT_NOTICE_EXPORT
        {
            get
            {
                // Notice and search for price protection are two lookups, mirrored in the same
                // order in the print block.
                return Limit.GetValue(OperatorLimit.LIMIT_PRICEPROTECT_NOTICE_EXPORT);
            }
        }

        //财务 发票续查 导出权限

        public static bool LIMIT_INVOICE_SALEQUERY_EXPORT
        {
            get
            {
                // The six invoice flags come as three sale flags followed by three buy flags, each
                // a separate GetValue key, and print repeats that order.
                return Limit.GetValue(OperatorLimit.LIMIT_INVOICE_SALEQUERY_EXPORT);
            }
        }

        public static bool LIMIT_INVOICE_SALEBILLQUERY_EXPORT
        {
            get
            {
                return Limit.GetValue(OperatorLimit.LIMIT_INVOICE_SALEBILLQUERY_EXPORT);
            }
        }

        public static bool LIMIT_INVOICE_SALEMONEYQUERY_EXPORT
        {
            get
            {
                return Limit.GetValue(OperatorLimit.LIMIT_INVOICE_SALEMONEYQUERY_EXPORT);
            }
        }

        public static bool LIMIT_INVOICE_BUYQUERY_EXPORT
        {
            get
            {
                return Limit.GetValue(OperatorLimit.LIMIT_INVOICE_BUYQUERY_EXPORT);
            }
        }

        public static bool LIMIT_INVOICE_BUYBILLQUERY_EXPORT
        {
            get
            {
                return Limit.GetValue(OperatorLimit.LIMIT_INVOICE_BUYBILLQUERY_EXPORT);
            }
        }

        public static bool LIMIT_INVOICE_BUYMONEYQUERY_EXPORT
        {
            get
            {
                return Limit.GetValue(OperatorLimit.LIMIT_INVOICE_BUYMONEYQUERY_EXPORT);
            }
        }

        public static bool LIMIT_QPBINTEANSI_QUERY_EXPORT
        {
            get
            {
                // Follows the same pattern; its print twin is LIMIT_QPBINTEANSI_QUERY_PRINT.
                return Limit.GetValue(OperatorLimit.LIMIT_QPBINTEANSI_QUERY_EXPORT);
            }
        }

        //财务 出纳 导出权限

        public static bool LIMIT_EXPENSE_EXPORT
        {
            get
            {
                return Limit.GetValue(OperatorLimit.LIMIT_EXPENSE_EXPORT);
            }
        }

        /// <summary>
        /// LIMIT_EXPENSE_IMPORT and LIMIT_CASH_EXPENSE_IMPORT are the only import flags in the
        /// file. They sit among the export flags and have no print entries, but GetValue reads them
        /// the same way.
        /// </summary>
        public static bool LIMIT_EXPENSE_IMPORT
        {
            get
            {
                return Limit.GetValue(OperatorLimit.LIMIT_EXPENSE_IMPORT);
            }
        }

        public static bool LIMIT_CASH_EXPENSE_EXPORT
        {
            get
            {
                return Limit.GetValue(OperatorLimit.LIMIT_CASH_EXPENSE_EXPORT);
            }
        }

        public static bool LIMIT_CASH_EXPENSE_IMPORT
        {
            get
            {
                // Import permission for cash expense, separate from LIMIT_CASH_EXPENSE_EXPORT just
                // above. Being allowed to export does not imply being allowed to import.
                return Limit.GetValue(OperatorLimit.LIMIT_CASH_EXPENSE_IMPORT);
            }
        }

        public static bool LIMIT_MONEY_CHANGE_EXPORT
        {
            get
            {
                return Limit.GetValue(OperatorLimit.LIMIT_MONEY_CHANGE_EXPORT);
            }
        }

        public static bool LIMIT_OTHER_INCOME_EXPORT
        {
            get
            {
                // Last property in the cashier group; LIMIT_OTHER_INCOME_PRINT mirrors it.
                return Limit.GetValue(OperatorLimit.LIMIT_OTHER_INCOME_EXPORT);
            }
        }

        //财务 费用管理 导出权限

        public static bool LIMIT_EXPENSE_HAPPEN_VCHTYPE_EXPORT
        {
            get
            {
                // The six VCHTYPE flags that start here are mirrored one for one, in the same
                // order, by the VCHTYPE print flags.
                return Limit.GetValue(OperatorLimit.LIMIT_EXPENSE_HAPPEN_VCHTYPE_EXPORT);
            }
        }

        public static bool LIMIT_EXPENSE_ALLOCATE_VCHTYPE_EXPORT
        {
            get
            {
                return Limit.GetValue(OperatorLimit.LIMIT_EXPENSE_ALLOCATE_VCHTYPE_EXPORT);
            }
        }

        public static bool LIMIT_FIXED_BUY_VCHTYPE_EXPORT
        {
            get
            {
                return Limit.GetValue(OperatorLimit.LIMIT_FIXED_BUY_VCHTYPE_EXPORT);
            }
        }

        public static bool LIMIT_FIXED_SALE_VCHTYPE_EXPORT
        {
            get
            {
                return Limit.GetValue(OperatorLimit.LIMIT_FIXED_SALE_VCHTYPE_EXPORT);
            }
        }

        public static bool LIMIT_FIXED_DEPRECIATION_VCHTYPE_EXPORT
        {
            get
            {
                // Follows the same forwarding pattern; the depreciation key is distinct from the
                // fixed buy and sale keys above.
                return Limit.GetValue(OperatorLimit.LIMIT_FIXED_DEPRECIATION_VCHTYPE_EXPORT);
            }
        }

        public static bool LIMIT_CHANGE_PRICE_VCHTYPE_EXPORT
        {
            get
            {
                return Limit.GetValue(OperatorLimit.LIMIT_CHANGE_PRICE_VCHTYPE_EXPORT);
            }
        }

        //财务 报表 导出权限

        public static bool LIMIT_ACCOUNT_CREDENCE_EXPORT
        {
            get
            {
                // The only property in its export group; its print twin is
                // LIMIT_ACCOUNT_CREDENCE_PRINT.
                return Limit.GetValue(OperatorLimit.LIMIT_ACCOUNT_CREDENCE_EXPORT);
            }
        }

        //财务 工资管理 导出权限

        public static bool LIMIT_EMPLOYEE_LIFT_SET_EXPORT
        {
            get
            {
                return Limit.GetValue(OperatorLimit.LIMIT_EMPLOYEE_LIFT_SET_EXPORT);
            }
        }

        public static bool LIMIT_EMPLOYEE_LIFT_QUERY_EXPORT
        {
            get
            {
                // The three employee LIFT flags (set, query, rule) are separate keys, repeated in
                // the same order among the print flags.
                return Limit.GetValue(OperatorLimit.LIMIT_EMPLOYEE_LIFT_QUERY_EXPORT);
            }
        }

        public static bool LIMIT_EMPLOYEE_LIFT_RULE_EXPORT
        {
            get
            {
                return Limit.GetValue(OperatorLimit.LIMIT_EMPLOYEE_LIFT_RULE_EXPORT);
            }
        }

        //财务 接口中心 导出权限

        public static bool LIMIT_ACCOUNT_INTERFACE_QUERY_EXPORT
        {
            get
            {
                return Limit.GetValue(OperatorLimit.LIMIT_ACCOUNT_INTERFACE_QUERY_EXPORT);
            }
        }

        public static bool LIMIT_ACCOUNT_INTERFACE_FILE_DOWNLOAD_EXPORT
        {
            get
            {
                // Last export flag in the file. It is mirrored by
                // LIMIT_ACCOUNT_INTERFACE_FILE_DOWNLOAD_PRINT, after which come only print flags
                // with no export twin.
                return Limit.GetValue(OperatorLimit.LIMIT_ACCOUNT_INTERFACE_FILE_DOWNLOAD_EXPORT);
            }
        }

        //打印权限

        public static bool LIMIT_QP_THREEPACKETSBILL_PRINT
        {
            // Print block start. From here to LIMIT_ACCOUNT_INTERFACE_FILE_DOWNLOAD_PRINT the
            // flags follow the export order from LIMIT_QP_THREEPACKETSBILL_EXPORT onward, so a new
            // paired permission is easiest to check when it is added at matching places in both
            // blocks.
            get
            {
                return Limit.GetValue(OperatorLimit.LIMIT_QP_THREEPACKETSBILL_PRINT);
            }
        }

        public static bool LIMIT_QP_REPAIRTALKBACK_PRINT
        {
            get
            {
                return Limit.GetValue(OperatorLimit.LIMIT_QP_REPAIRTALKBACK_PRINT);
            }
        }

        public static bool LIMIT_INSURANCEBILL_PRINT
        {
            get
            {
                // Print and export for the same bill are two OperatorLimit keys. A user may hold
                // either one without the other.
                return Limit.GetValue(OperatorLimit.LIMIT_INSURANCEBILL_PRINT);
            }
        }

        public static bool LIMIT_THREEPACKETS_QUERY_PRINT
        {
            get
            {
                return Limit.GetValue(OperatorLimit.LIMIT_THREEPACKETS_QUERY_PRINT);
            }
        }

        public static bool LIMIT_PACKETSITEMS_QUERY_PRINT
        {
            get
            {
                return Limit.GetValue(OperatorLimit.LIMIT_PACKETSITEMS_QUERY_PRINT);
            }
        }

        public static bool LIMIT_PACKETSPTYPE_QUERY_PRINT
        {
            get
            {
                // Follows the same pattern, forwarding the PRINT member rather than the EXPORT
                // member of the same stem.
                return Limit.GetValue(OperatorLimit.LIMIT_PACKETSPTYPE_QUERY_PRINT);
            }
        }

        public static bool LIMIT_INSURANCE_BILL_QUERY_PRINT
        {
            get
            {
                return Limit.GetValue(OperatorLimit.LIMIT_INSURANCE_BILL_QUERY_PRINT);
            }
        }

        public static bool LIMIT_INSURANCEITEMS_BILL_QUERY_PRINT
        {
            get
            {
                return Limit.GetValue(OperatorLimit.LIMIT_INSURANCEITEMS_BILL_QUERY_PRINT);
            }
        }

        public static bool LIMIT_INSURANCEPTYPE_BILL_QUERY_PRINT
        {
            get
            {
                // Follows the same forwarding pattern, with no fallback if GetValue returns false.
                return Limit.GetValue(OperatorLimit.LIMIT_INSURANCEPTYPE_BILL_QUERY_PRINT);
            }
        }

        public static bool LIMIT_REPAIRTALKBACKAWOKE_QUERY_PRINT
        {
            get
            {
                return Limit.GetValue(OperatorLimit.LIMIT_REPAIRTALKBACKAWOKE_QUERY_PRINT);
            }
        }

        public static bool LIMIT_REPAIRINTERVIEWCONTION_QUERY_PRINT
        {
            get
            {
                return Limit.GetValue(OperatorLimit.LIMIT_REPAIRINTERVIEWCONTION_QUERY_PRINT);
            }
        }

        public static bool LIMIT_INSURANCEEXPIRE_QUERY_PRINT
        {
            get
            {
                return Limit.GetValue(OperatorLimit.LIMIT_INSURANCEEXPIRE_QUERY_PRINT);
            }
        }

        public static bool LIMIT_YEARCHECKALERT_QUERY_PRINT
        {
            get
            {
                // Last print flag before the gathering and pay group, which repeats the summary
                // comment used in the export block.
                return Limit.GetValue(OperatorLimit.LIMIT_YEARCHECKALERT_QUERY_PRINT);
            }
        }

        /**
         * <summary>收付款查询权限</summary>
         */

        public static bool LIMIT_GATHERING_SEARCH_PRINT
        {
            get
            {
                return Limit.GetValue(OperatorLimit.LIMIT_GATHERING_SEARCH_PRINT);
            }
        }

        public static bool LIMIT_PAY_SEARCH_PRINT
        {
            get
            {
                return Limit.GetValue(OperatorLimit.LIMIT_PAY_SEARCH_PRINT);
            }
        }

        public static bool LIMIT_GATHERING_SEARCH_STYPE_PRINT
        {
            get
            {
                // Follows the same pattern; the STYPE print flags remain separate from the plain
                // search print flags above.
                return Limit.GetValue(OperatorLimit.LIMIT_GATHERING_SEARCH_STYPE_PRINT);
            }
        }

        public static bool LIMIT_PAY_SEARCH_STYPE_PRINT
        {
            get
            {
                return Limit.GetValue(OperatorLimit.LIMIT_PAY_SEARCH_STYPE_PRINT);
            }
        }

        /// <summary>
        /// Has no export twin in this file and uses a one-line getter, but it calls GetValue
        /// exactly as the others do. The name must match the OperatorLimit member it passes,
        /// spelling included.
        /// </summary>
        public static bool LIMIE_STYPE_INNERARQUERY_PRINT
        {
            get { return Limit.GetValue(OperatorLimit.LIMIE_STYPE_INNERARQUERY_PRINT); }
        }

        public static bool LIMIT_BANKMONEY_PRINT
        {
            get
            {
                // Follows the same single-call pattern as its export twin LIMIT_BANKMONEY_EXPORT.
                return Limit.GetValue(OperatorLimit.LIMIT_BANKMONEY_PRINT);
            }
        }

        public static bool LIMIT_ACCOUNT_TIME_QUERY_PRINT
        {
            get
            {
                return Limit.GetValue(OperatorLimit.LIMIT_ACCOUNT_TIME_QUERY_PRINT);
            }
        }

        //收付款统计查询 打印权限

        public static bool LIMIT_OUTDATE_GATHERING_PRINT
        {
            get
            {
                return Limit.GetValue(OperatorLimit.LIMIT_OUTDATE_GATHERING_PRINT);
            }
        }

        public static bool LIMIT_OUTDATE_PAYHERING_PRINT
        {
            get
            {
                // The print twin of LIMIT_OUTDATE_PAYHERING_EXPORT, spelled the same way as that
                // member.
                return Limit.GetValue(OperatorLimit.LIMIT_OUTDATE_PAYHERING_PRINT);
            }
        }

        public static bool LIMIT_COMPLETE_ASSAY_PRINT
        {
            get
            {
                return Limit.GetValue(OperatorLimit.LIMIT_COMPLETE_ASSAY_PRINT);
            }
        }

        public static bool LIMIT_EMPLOYEEWLDZ_QUERY_PRINT
        {
            get
            {
                return Limit.GetValue(OperatorLimit.LIMIT_EMPLOYEEWLDZ_QUERY_PRINT);
            }
        }

        //收款核销管理 打印权限

        public static bool LIMIT_BATCH_GETQUERY_PRINT
        {
            get
            {
                // The batch print flags mirror the export ones in order, and each reads its own
                // key.
                return Limit.GetValue(OperatorLimit.LIMIT_BATCH_GETQUERY_PRINT);
            }
        }

        public static bool LIMIT_BATCH_PAYQUERY_PRINT
        {
            get
            {
                return Limit.GetValue(OperatorLimit.LIMIT_BATCH_PAYQUERY_PRINT);
            }
        }

        public static bool LIMIT_BILLCHECKE_ARAP_PRINT
        {
            get
            {
                return Limit.GetValue(OperatorLimit.LIMIT_BILLCHECKE_ARAP_PRINT);
            }
        }

        public static bool LIMIT_PTYP_SKJSFX_PRINT
        {
            get
            {
                return Limit.GetValue(OperatorLimit.LIMIT_PTYP_SKJSFX_PRINT);
            }
        }

        public static bool LIMIT_PTYP_FKJSFX_PRINT
        {
            get
            {
                // Follows the same pattern, forwarding the PRINT form of the FKJSFX key.
                return Limit.GetValue(OperatorLimit.LIMIT_PTYP_FKJSFX_PRINT);
            }
        }

        //核销往来账及发票登记 打印权限

        public static bool LIMIT_SALE_QUERYACCOUNT_PRINT
        {
            get
            {
                return Limit.GetValue(OperatorLimit.LIMIT_SALE_QUERYACCOUNT_PRINT);
            }
        }

        public static bool LIMIT_BUY_QUERYACCOUNT_PRINT
        {
            get
            {
                return Limit.GetValue(OperatorLimit.LIMIT_BUY_QUERYACCOUNT_PRINT);
            }
        }

        public static bool LIMIT_ADVANTAGE_SEARCH_PRINT
        {
            get
            {
                return Limit.GetValue(OperatorLimit.LIMIT_ADVANTAGE_SEARCH_PRINT);
            }
        }

        public static bool LIMIT_ADVANTAGE_GET_SEARCH_PRINT
        {
            get
            {
                // Follows the same pattern; a separate key from LIMIT_ADVANTAGE_SEARCH_PRINT.
                return Limit.GetValue(OperatorLimit.LIMIT_ADVANTAGE_GET_SEARCH_PRINT);
            }
        }

        public static bool LIMIT_PRICEPROTECT_SEARCH_PRINT
        {
            get
            {
                return Limit.GetValue(OperatorLimit.LIMIT_PRICEPROTECT_SEARCH_PRINT);
            }
        }

        public static bool LIMIT_PRICEPROTECT_NOTICE_PRINT
        {
            get
            {
                return Limit.GetValue(OperatorLimit.LIMIT_PRICEPROTECT_NOTICE_PRINT);
            }
        }

        //财务 发票续查 打印权限

        public static bool LIMIT_INVOICE_SALEQUERY_PRINT
        {
            get
            {
                // The six invoice print flags keep the export order: sale query, bill and money,
                // then the same three for buy.
                return Limit.GetValue(OperatorLimit.LIMIT_INVOICE_SALEQUERY_PRINT);
            }
        }

        public static bool LIMIT_INVOICE_SALEBILLQUERY_PRINT
        {
            get
            {
                return Limit.GetValue(OperatorLimit.LIMIT_INVOICE_SALEBILLQUERY_PRINT);
            }
        }

        public static bool LIMIT_INVOICE_SALEMONEYQUERY_PRINT
        {
            get
            {
                return Limit.GetValue(OperatorLimit.LIMIT_INVOICE_SALEMONEYQUERY_PRINT);
            }
        }

        public static bool LIMIT_INVOICE_BUYQUERY_PRINT
        {
            get
            {
                return Limit.GetValue(OperatorLimit.LIMIT_INVOICE_BUYQUERY_PRINT);
            }
        }

        public static bool LIMIT_INVOICE_BUYBILLQUERY_PRINT
        {
            get
            {
                return Limit.GetValue(OperatorLimit.LIMIT_INVOICE_BUYBILLQUERY_PRINT);
            }
        }

        public static bool LIMIT_INVOICE_BUYMONEYQUERY_PRINT
        {
            get
            {
                return Limit.GetValue(OperatorLimit.LIMIT_INVOICE_BUYMONEYQUERY_PRINT);
            }
        }

        public static bool LIMIT_QPBINTEANSI_QUERY_PRINT
        {
            get
            {
                // Follows the same forwarding pattern, mirroring LIMIT_QPBINTEANSI_QUERY_EXPORT.
                return Limit.GetValue(OperatorLimit.LIMIT_QPBINTEANSI_QUERY_PRINT);
            }
        }

        //财务 出纳 打印权限

        public static bool LIMIT_EXPENSE_PRINT
        {
            get
            {
                // The cashier print group has four flags against six in the export group, since
                // neither import flag has a print entry.
                return Limit.GetValue(OperatorLimit.LIMIT_EXPENSE_PRINT);
            }
        }

        public static bool LIMIT_CASH_EXPENSE_PRINT
        {
            get
            {
                return Limit.GetValue(OperatorLimit.LIMIT_CASH_EXPENSE_PRINT);
            }
        }

        public static bool LIMIT_MONEY_CHANGE_PRINT
        {
            get
            {
                return Limit.GetValue(OperatorLimit.LIMIT_MONEY_CHANGE_PRINT);
            }
        }

        public static bool LIMIT_OTHER_INCOME_PRINT
        {
            get
            {
                return Limit.GetValue(OperatorLimit.LIMIT_OTHER_INCOME_PRINT);
            }
        }

        //财务 费用管理 打印权限

        public static bool LIMIT_EXPENSE_HAPPEN_VCHTYPE_PRINT
        {
            get
            {
                return Limit.GetValue(OperatorLimit.LIMIT_EXPENSE_HAPPEN_VCHTYPE_PRINT);
            }
        }

        public static bool LIMIT_EXPENSE_ALLOCATE_VCHTYPE_PRINT
        {
            get
            {
                // Follows the same pattern; each VCHTYPE print flag is a separate key from its
                // export twin.
                return Limit.GetValue(OperatorLimit.LIMIT_EXPENSE_ALLOCATE_VCHTYPE_PRINT);
            }
        }

        public static bool LIMIT_FIXED_BUY_VCHTYPE_PRINT
        {
            get
            {
                return Limit.GetValue(OperatorLimit.LIMIT_FIXED_BUY_VCHTYPE_PRINT);
            }
        }

        public static bool LIMIT_FIXED_SALE_VCHTYPE_PRINT
        {
            get
            {
                return Limit.GetValue(OperatorLimit.LIMIT_FIXED_SALE_VCHTYPE_PRINT);
            }
        }

        public static bool LIMIT_FIXED_DEPRECIATION_VCHTYPE_PRINT
        {
            get
            {
                return Limit.GetValue(OperatorLimit.LIMIT_FIXED_DEPRECIATION_VCHTYPE_PRINT);
            }
        }

        public static bool LIMIT_CHANGE_PRICE_VCHTYPE_PRINT
        {
            get
            {
                // Last of the six VCHTYPE print flags, matching the order of the export group.
                return Limit.GetValue(OperatorLimit.LIMIT_CHANGE_PRICE_VCHTYPE_PRINT);
            }
        }

        //财务 报表 打印权限

        public static bool LIMIT_ACCOUNT_CREDENCE_PRINT
        {
            get
            {
                return Limit.GetValue(OperatorLimit.LIMIT_ACCOUNT_CREDENCE_PRINT);
            }
        }

        //财务 工资管理 打印权限

        public static bool LIMIT_EMPLOYEE_LIFT_SET_PRINT
        {
            get
            {
                // The LIFT print flags mirror set, query and rule in the export order.
                return Limit.GetValue(OperatorLimit.LIMIT_EMPLOYEE_LIFT_SET_PRINT);
            }
        }

        public static bool LIMIT_EMPLOYEE_LIFT_QUERY_PRINT
        {
            get
            {
                return Limit.GetValue(OperatorLimit.LIMIT_EMPLOYEE_LIFT_QUERY_PRINT);
            }
        }

        public static bool LIMIT_EMPLOYEE_LIFT_RULE_PRINT
        {
            get
            {
                return Limit.GetValue(OperatorLimit.LIMIT_EMPLOYEE_LIFT_RULE_PRINT);
            }
        }

        //财务 接口中心 打印权限

        public static bool LIMIT_ACCOUNT_INTERFACE_QUERY_PRINT
        {
            get
            {
                return Limit.GetValue(OperatorLimit.LIMIT_ACCOUNT_INTERFACE_QUERY_PRINT);
            }
        }

        public static bool LIMIT_ACCOUNT_INTERFACE_FILE_DOWNLOAD_PRINT
        {
            get
            {
                // Last print flag that has an export twin; the next properties are print-only.
                return Limit.GetValue(OperatorLimit.LIMIT_ACCOUNT_INTERFACE_FILE_DOWNLOAD_PRINT);
            }
        }

        /// <summary>
        /// From here to the end come 11 print flags, LIMIT_INCOME_SEARCH_PRINT through
        /// LIMIT_AREA_EXPENSE_QUERY_PRINT, with no like-named export property in this file. They
        /// read GetValue the same way as the others.
        /// </summary>
        public static bool LIMIT_INCOME_SEARCH_PRINT
        {
            get
            {
                return Limit.GetValue(OperatorLimit.LIMIT_INCOME_SEARCH_PRINT);
            }
        }

        public static bool LIMIT_INCOME_EMPLOYEE_SEARCH_PRINT
        {
            get
            {
                // Follows the same pattern; the EMPLOYEE variant is a separate key from
                // LIMIT_INCOME_SEARCH_PRINT above.
                return Limit.GetValue(OperatorLimit.LIMIT_INCOME_EMPLOYEE_SEARCH_PRINT);
            }
        }

        public static bool LIMIT_EXPENSE_SEARCH_PRINT
        {
            get
            {
                return Limit.GetValue(OperatorLimit.LIMIT_EXPENSE_SEARCH_PRINT);
            }
        }

        public static bool LIMIT_EXPENSE_EMPLOYEE_SEARCH_PRINT
        {
            get
            {
                return Limit.GetValue(OperatorLimit.LIMIT_EXPENSE_EMPLOYEE_SEARCH_PRINT);
            }
        }

        public static bool LIMIT_BTYPE_DWFYBB_PRINT
        {
            get
            {
                // The name stands as given and forwards its like-named member unchanged.
                return Limit.GetValue(OperatorLimit.LIMIT_BTYPE_DWFYBB_PRINT);
            }
        }

        public static bool LIMIT_EXPENSE_ALLOCATE_SEARCH_PRINT
        {
            get
            {
                // This search print flag is distinct from LIMIT_EXPENSE_ALLOCATE_VCHTYPE_PRINT,
                // which passes a different OperatorLimit member.
                return Limit.GetValue(OperatorLimit.LIMIT_EXPENSE_ALLOCATE_SEARCH_PRINT);
            }
        }

        public static bool LIMIT_CASH_BANK_SEARCH_PRINT
        {
            get
            {
                return Limit.GetValue(OperatorLimit.LIMIT_CASH_BANK_SEARCH_PRINT);
            }
        }

        public static bool LIMIT_PROFIT_SEARCH_PRINT
        {
            get
            {
                // Follows the same single GetValue call, with nothing cached between reads.
                return Limit.GetValue(OperatorLimit.LIMIT_PROFIT_SEARCH_PRINT);
            }
        }

        public static bool LIMIT_ASSET_SEARCH_PRINT
        {
            get
            {
                return Limit.GetValue(OperatorLimit.LIMIT_ASSET_SEARCH_PRINT);
            }
        }

        public static bool LIMIT_EMPINC_QUERY_PRINT
        {
            get
            {
                // Follows the same pattern; the name matches its OperatorLimit member letter for
                // letter.
                return Limit.GetValue(OperatorLimit.LIMIT_EMPINC_QUERY_PRINT);
            }
        }

        public static bool LIMIT_AREA_EXPENSE_QUERY_PRINT
        {
            get
            {
                // Last property in the file. A new flag added after it still needs a matching
                // OperatorLimit member of the same name to keep the naming convention of the file.
                return Limit.GetValue(OperatorLimit.LIMIT_AREA_EXPENSE_QUERY_PRINT);
            }
        }
    }
}
