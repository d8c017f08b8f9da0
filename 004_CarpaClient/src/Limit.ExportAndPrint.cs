/*
 * Exposes operator permission flags as read-only static bool properties that other client code can
 * test before it allows an action. Each getter is a one-line pass-through: it hands the
 * OperatorLimit member with the same name to GetValue, a static helper declared in another part of
 * the partial Limit class, and returns the result. Nothing is stored here, so every read calls
 * GetValue again and reflects whatever it returns at that moment. The properties whose names end
 * in _PRINT come first and those ending in _EXPORT follow; no code in this file treats the two
 * groups differently.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using CarpaServer.Common.Proxy;
namespace CarpaClient
{
    partial class Limit
    {
        /// <summary>
        /// The property is static and has only a getter, so callers read
        /// Limit.LIMIT_QP_CALLBACK_PRINT without an instance and cannot grant or revoke the flag
        /// through it. Any change to the answer has to happen in whatever GetValue consults.
        /// </summary>
        public static bool LIMIT_QP_CALLBACK_PRINT
        {
            // Only the OperatorLimit key decides the result; the property name plays no part.
            // Renaming the property leaves behaviour as it is, while changing this argument
            // changes which flag is read. GetValue must be static, reachable from this part of the
            // class, and must return something implicitly convertible to bool, or this line will
            // not compile.
            get { return GetValue(OperatorLimit.LIMIT_QP_CALLBACK_PRINT); }
        }

        /// <summary>
        /// Every property in this file follows the same pattern: one getter, one GetValue call, and
        /// no branching, caching or fallback. The result therefore depends only on the key and on
        /// what GetValue does with it.
        /// </summary>
        public static bool LIMIT_QP_FIRSTREPAIR_PRINT
        {
            // Nothing here catches exceptions, so if GetValue throws for this key, the exception
            // comes straight out of the property read at the caller's site.
            get { return GetValue(OperatorLimit.LIMIT_QP_FIRSTREPAIR_PRINT); }
        }

        /// <summary>
        /// The getter recomputes on each access. A caller that copies the bool into a local or a
        /// field keeps the value it read and will not see a later change, so read the property
        /// again when the current state matters.
        /// </summary>
        public static bool LIMIT_QP_RECEPTIONREG_PRINT
        {
            get { return GetValue(OperatorLimit.LIMIT_QP_RECEPTIONREG_PRINT); }
        }

        /// <summary>
        /// This property and the next differ only in the key they pass. Each resolves on its own
        /// through GetValue, so a true result from one says nothing about the other.
        /// </summary>
        public static bool LIMIT_MATERIALOUTSTOCK_PRINT
        {
            get { return GetValue(OperatorLimit.LIMIT_MATERIALOUTSTOCK_PRINT); }
        }

        public static bool LIMIT_MATERIALBACKSTOCK_PRINT
        {
            get { return GetValue(OperatorLimit.LIMIT_MATERIALBACKSTOCK_PRINT); }
        }

        /// <summary>
        /// Each read costs one GetValue call. Code that tests many of these flags, or the same flag
        /// repeatedly in a loop, makes that many calls, and caching a result in a local variable
        /// also freezes it for that scope.
        /// </summary>
        public static bool LIMIT_QP_REPAIRBALANCEBILL_PRINT
        {
            get { return GetValue(OperatorLimit.LIMIT_QP_REPAIRBALANCEBILL_PRINT); }
        }

        public static bool LIMIT_BACKINGOUTBILL_PRINT
        {
            get { return GetValue(OperatorLimit.LIMIT_BACKINGOUTBILL_PRINT); }
        }

        public static bool LIMIT_QP_SUCCORBILL_PRINT
        {
            get { return GetValue(OperatorLimit.LIMIT_QP_SUCCORBILL_PRINT); }
        }

        public static bool LIMIT_TOOLINSTOCK_PRINT
        {
            get { return GetValue(OperatorLimit.LIMIT_TOOLINSTOCK_PRINT); }
        }

        public static bool LIMIT_TOOLOUTSTOCK_PRINT
        {
            get { return GetValue(OperatorLimit.LIMIT_TOOLOUTSTOCK_PRINT); }
        }

        public static bool LIMIT_QP_CARWASH_PRINT
        {
            get { return GetValue(OperatorLimit.LIMIT_QP_CARWASH_PRINT); }
        }

        public static bool LIMIT_WX_BUG_QUERY_PRINT
        {
            get { return GetValue(OperatorLimit.LIMIT_WX_BUG_QUERY_PRINT); }
        }

        /// <summary>
        /// This name is matched letter for letter by the OperatorLimit member it reads. The two
        /// identifiers are paired by hand, so renaming either one means renaming the other in the
        /// same change, or the build fails.
        /// </summary>
        public static bool LIMIT_QP_REPARIROPRATIONREPORT_PRINT
        {
            get { return GetValue(OperatorLimit.LIMIT_QP_REPARIROPRATIONREPORT_PRINT); }
        }

        public static bool LIMIT_QP_REPAIRITEMSANSI_PRINT
        {
            get { return GetValue(OperatorLimit.LIMIT_QP_REPAIRITEMSANSI_PRINT); }
        }

        /// <summary>
        /// This is a separate flag from LIMIT_QP_FIRSTREPAIR_PRINT above because it passes a
        /// different OperatorLimit member. A permission check must use the property whose key
        /// covers the action being gated, because the two can return different values.
        /// </summary>
        public static bool LIMIT_QP_FIRSTREPAIRREPORT_PRINT
        {
            get { return GetValue(OperatorLimit.LIMIT_QP_FIRSTREPAIRREPORT_PRINT); }
        }

        public static bool LIMIT_QP_REPAIRETYPEANSI_PRINT
        {
            get { return GetValue(OperatorLimit.LIMIT_QP_REPAIRETYPEANSI_PRINT); }
        }

        public static bool LIMIT_QP_CYCLEQUERY_PRINT
        {
            get { return GetValue(OperatorLimit.LIMIT_QP_CYCLEQUERY_PRINT); }
        }

        public static bool LIMIT_QP_CARWASHREPORT_PRINT
        {
            get { return GetValue(OperatorLimit.LIMIT_QP_CARWASHREPORT_PRINT); }
        }

        public static bool LIMIT_QP_CARWASHCHECKREPORT_PRINT
        {
            get { return GetValue(OperatorLimit.LIMIT_QP_CARWASHCHECKREPORT_PRINT); }
        }

        /// <summary>
        /// The properties here whose names end in _QUERY_PRINT are declared exactly like the
        /// others. The shared suffix is only part of the identifier, and no code in this file
        /// parses it or groups by it.
        /// </summary>
        public static bool LIMIT_RECEPATION_QUERY_PRINT
        {
            get { return GetValue(OperatorLimit.LIMIT_RECEPATION_QUERY_PRINT); }
        }

        public static bool LIMIT_BACKINGOUT_QUERY_PRINT
        {
            get { return GetValue(OperatorLimit.LIMIT_BACKINGOUT_QUERY_PRINT); }
        }

        public static bool LIMIT_REPAIROPERATION_QUERY_PRINT
        {
            get { return GetValue(OperatorLimit.LIMIT_REPAIROPERATION_QUERY_PRINT); }
        }

        public static bool LIMIT_STOPITEMS_QUERY_PRINT
        {
            get { return GetValue(OperatorLimit.LIMIT_STOPITEMS_QUERY_PRINT); }
        }

        public static bool LIMIT_EXPIRENOCOMPLETE_QUERY_PRINT
        {
            get { return GetValue(OperatorLimit.LIMIT_EXPIRENOCOMPLETE_QUERY_PRINT); }
        }

        public static bool LIMIT_PICKINGBILL_QUERY_PRINT
        {
            get { return GetValue(OperatorLimit.LIMIT_PICKINGBILL_QUERY_PRINT); }
        }

        public static bool LIMIT_PTYPEPICKINGBILL_QUERY_PRINT
        {
            get { return GetValue(OperatorLimit.LIMIT_PTYPEPICKINGBILL_QUERY_PRINT); }
        }

        public static bool LIMIT_BALANCEBILL_QUERY_PRINT
        {
            get { return GetValue(OperatorLimit.LIMIT_BALANCEBILL_QUERY_PRINT); }
        }

        /// <summary>
        /// As with every getter here, the returned bool comes straight from GetValue with no
        /// default. If GetValue yields false for a key it does not recognise, the caller sees
        /// false, but nothing in this file decides that.
        /// </summary>
        public static bool LIMIT_SUCCORBILL_QUERY_PRINT
        {
            get { return GetValue(OperatorLimit.LIMIT_SUCCORBILL_QUERY_PRINT); }
        }

        public static bool LIMIT_REPAIRCOST_ANSI_PRINT
        {
            get { return GetValue(OperatorLimit.LIMIT_REPAIRCOST_ANSI_PRINT); }
        }

        public static bool LIMIT_REPAIROPERATORTYPE_QUERY_PRINT
        {
            get { return GetValue(OperatorLimit.LIMIT_REPAIROPERATORTYPE_QUERY_PRINT); }
        }

        public static bool LIMIT_OUTSERVICECAR_QUERY_PRINT
        {
            get { return GetValue(OperatorLimit.LIMIT_OUTSERVICECAR_QUERY_PRINT); }
        }

        public static bool LIMIT_REPAIRJDCARTIMES_QUERY_PRINT
        {
            get { return GetValue(OperatorLimit.LIMIT_REPAIRJDCARTIMES_QUERY_PRINT); }
        }

        /// <summary>
        /// The spelling is used as it stands. Call sites must write
        /// Limit.LIMIT_CAREEPAIRCONTDION_QUERY_PRINT exactly, and the OperatorLimit member it reads
        /// carries the same spelling.
        /// </summary>
        public static bool LIMIT_CAREEPAIRCONTDION_QUERY_PRINT
        {
            get { return GetValue(OperatorLimit.LIMIT_CAREEPAIRCONTDION_QUERY_PRINT); }
        }

        public static bool LIMIT_QP_SALEANDREPAIRINPUTACTION_QUERY_PRINT
        {
            get { return GetValue(OperatorLimit.LIMIT_QP_SALEANDREPAIRINPUTACTION_QUERY_PRINT); }
        }

        public static bool LIMIT_REPAIRSALECOSTFX_QUERY_PRINT
        {
            get { return GetValue(OperatorLimit.LIMIT_REPAIRSALECOSTFX_QUERY_PRINT); }
        }

        public static bool LIMIT_QP_TOOLINPUTSREPORT_PRINT
        {
            get { return GetValue(OperatorLimit.LIMIT_QP_TOOLINPUTSREPORT_PRINT); }
        }

        public static bool LIMIT_BESPOKEREPAIR_QUERY_PRINT
        {
            get { return GetValue(OperatorLimit.LIMIT_BESPOKEREPAIR_QUERY_PRINT); }
        }

        /// <summary>
        /// This property and LIMIT_YEJI_FENPEI_SUM_PRINT below share a prefix but pass different
        /// keys. Each is answered by its own GetValue call, so enabling one does not imply the
        /// other.
        /// </summary>
        public static bool LIMIT_YEJI_FENPEI_PRINT
        {
            get { return GetValue(OperatorLimit.LIMIT_YEJI_FENPEI_PRINT); }
        }

        public static bool LIMIT_YEJI_FENPEI_SUM_PRINT
        {
            get { return GetValue(OperatorLimit.LIMIT_YEJI_FENPEI_SUM_PRINT); }
        }

        public static bool LIMIT_BTYPE_BUY_SORT_PRINT
        {
            get { return GetValue(OperatorLimit.LIMIT_BTYPE_BUY_SORT_PRINT); }
        }

        public static bool LIMIT_BUYORDER_PRINT
        {
            get { return GetValue(OperatorLimit.LIMIT_BUYORDER_PRINT); }
        }

        /// <summary>
        /// This is the last property whose name ends in _PRINT. From here on every name ends in
        /// _EXPORT, but the getter body has the same shape, so the file keeps print and export
        /// checks apart only by key.
        /// </summary>
        public static bool LIMIT_QP_VIPXCCZ_BILL_PRINT
        {
            get { return GetValue(OperatorLimit.LIMIT_QP_VIPXCCZ_BILL_PRINT); }
        }

        /// <summary>
        /// This is the first of the _EXPORT flags. An export flag is read exactly like a print
        /// flag, and nothing here makes an export permission depend on a print permission or the
        /// reverse.
        /// </summary>
        public static bool LIMIT_PRICERESPONSE_EXPORT
        {
            // Adding a flag means adding a member to OperatorLimit and then a getter here that
            // passes it. The getter cannot refer to a key that does not exist yet, so the compiler
            // enforces that order.
            get { return GetValue(OperatorLimit.LIMIT_PRICERESPONSE_EXPORT); }
        }

        public static bool LIMIT_SALEORDER_EXPORT
        {
            get { return GetValue(OperatorLimit.LIMIT_SALEORDER_EXPORT); }
        }

        public static bool LIMIT_RETAILSALE_EXPORT
        {
            get { return GetValue(OperatorLimit.LIMIT_RETAILSALE_EXPORT); }
        }

        /// <summary>
        /// This property and LIMIT_SALE_BACK_EXPORT below are independent flags. Each passes its
        /// own key, so callers that gate both actions must test both properties.
        /// </summary>
        public static bool LIMIT_SALE_EXPORT
        {
            get { return GetValue(OperatorLimit.LIMIT_SALE_EXPORT); }
        }

        public static bool LIMIT_SALE_BACK_EXPORT
        {
            get { return GetValue(OperatorLimit.LIMIT_SALE_BACK_EXPORT); }
        }

        public static bool LIMIT_SALE_GOODSEXCHANGE_EXPORT
        {
            get { return GetValue(OperatorLimit.LIMIT_SALE_GOODSEXCHANGE_EXPORT); }
        }

        public static bool LIMIT_GIVE_EXPORT
        {
            get { return GetValue(OperatorLimit.LIMIT_GIVE_EXPORT); }
        }

        /// <summary>
        /// The four COMMISSION_SALE properties that start here each read a separate key. No
        /// aggregate property combines them, so code that needs all of them has to test each one.
        /// </summary>
        public static bool LIMIT_COMMISSION_SALE_SEND_EXPORT
        {
            get { return GetValue(OperatorLimit.LIMIT_COMMISSION_SALE_SEND_EXPORT); }
        }

        public static bool LIMIT_COMMISSION_SALE_BACK_EXPORT
        {
            get { return GetValue(OperatorLimit.LIMIT_COMMISSION_SALE_BACK_EXPORT); }
        }

        public static bool LIMIT_COMMISSION_SALE_CHANGE_PRICE_EXPORT
        {
            get { return GetValue(OperatorLimit.LIMIT_COMMISSION_SALE_CHANGE_PRICE_EXPORT); }
        }

        public static bool LIMIT_COMMISSION_SALE_GATHERING_EXPORT
        {
            get { return GetValue(OperatorLimit.LIMIT_COMMISSION_SALE_GATHERING_EXPORT); }
        }

        public static bool LIMIT_PRICE_MANAGE_INFO_EXPORT
        {
            get { return GetValue(OperatorLimit.LIMIT_PRICE_MANAGE_INFO_EXPORT); }
        }

        public static bool LIMIT_STYPE_PRICE_MANAGE_INFO_EXPORT
        {
            get { return GetValue(OperatorLimit.LIMIT_STYPE_PRICE_MANAGE_INFO_EXPORT); }
        }

        public static bool LIMIT_PRICE_TRACK_EXPORT
        {
            get { return GetValue(OperatorLimit.LIMIT_PRICE_TRACK_EXPORT); }
        }

        public static bool LIMIT_SALE_PROMOTION_PRICE_EXPORT
        {
            get { return GetValue(OperatorLimit.LIMIT_SALE_PROMOTION_PRICE_EXPORT); }
        }

        public static bool LIMIT_PRICERESPONSE_BILL_QUERY_EXPORT
        {
            get { return GetValue(OperatorLimit.LIMIT_PRICERESPONSE_BILL_QUERY_EXPORT); }
        }

        public static bool LIMIT_SALEORDER_SEARCH_EXPORT
        {
            get { return GetValue(OperatorLimit.LIMIT_SALEORDER_SEARCH_EXPORT); }
        }

        /// <summary>
        /// The short letter groups inside these four names are used as they stand. Each property
        /// passes the OperatorLimit member spelled identically, and the four are not linked in any
        /// way here.
        /// </summary>
        public static bool LIMIT_COMMISSION_WBP_STAT_EXPORT
        {
            get { return GetValue(OperatorLimit.LIMIT_COMMISSION_WBP_STAT_EXPORT); }
        }

        public static bool LIMIT_COMMISSION_WB_STAT_EXPORT
        {
            get { return GetValue(OperatorLimit.LIMIT_COMMISSION_WB_STAT_EXPORT); }
        }

        public static bool LIMIT_COMMISSION_WK_STAT_EXPORT
        {
            get { return GetValue(OperatorLimit.LIMIT_COMMISSION_WK_STAT_EXPORT); }
        }

        public static bool LIMIT_COMMISSION_WJ_STAT_EXPORT
        {
            get { return GetValue(OperatorLimit.LIMIT_COMMISSION_WJ_STAT_EXPORT); }
        }

        public static bool LIMIT_GIVE_P_VCHTYPE_EXPORT
        {
            get { return GetValue(OperatorLimit.LIMIT_GIVE_P_VCHTYPE_EXPORT); }
        }

        public static bool LIMIT_GIVE_B_VCHTYPE_EXPORT
        {
            get { return GetValue(OperatorLimit.LIMIT_GIVE_B_VCHTYPE_EXPORT); }
        }

        public static bool LIMIT_GIVE_E_VCHTYPE_EXPORT
        {
            get { return GetValue(OperatorLimit.LIMIT_GIVE_E_VCHTYPE_EXPORT); }
        }

        public static bool LIMIT_GIVEME_LINK_VCHBILL_EXPORT
        {
            get { return GetValue(OperatorLimit.LIMIT_GIVEME_LINK_VCHBILL_EXPORT); }
        }

        public static bool LIMIT_SALE_DAY_EXPORT
        {
            get { return GetValue(OperatorLimit.LIMIT_SALE_DAY_EXPORT); }
        }

        /// <summary>
        /// The name is spelled exactly as the OperatorLimit member it passes. Call sites must use
        /// this spelling, and a property with a different spelling would read a different key or
        /// fail to compile.
        /// </summary>
        public static bool LIMIT_SALE_MOTH_EXPORT
        {
            get { return GetValue(OperatorLimit.LIMIT_SALE_MOTH_EXPORT); }
        }

        public static bool LIMIT_SALE_REPORT_EXPORT
        {
            get { return GetValue(OperatorLimit.LIMIT_SALE_REPORT_EXPORT); }
        }

        public static bool LIMIT_GOODS_SALE_STAT_EXPORT
        {
            get { return GetValue(OperatorLimit.LIMIT_GOODS_SALE_STAT_EXPORT); }
        }

        public static bool LIMIT_CLIENT_SALE_STAT_EXPORT
        {
            get { return GetValue(OperatorLimit.LIMIT_CLIENT_SALE_STAT_EXPORT); }
        }

        public static bool LIMIT_EMPLOYEE_SALE_STAT_EXPORT
        {
            get { return GetValue(OperatorLimit.LIMIT_EMPLOYEE_SALE_STAT_EXPORT); }
        }

        public static bool LIMIT_STOCK_SALE_STAT_EXPORT
        {
            get { return GetValue(OperatorLimit.LIMIT_STOCK_SALE_STAT_EXPORT); }
        }

        public static bool LIMIT_SALE_COST_ASSAY_EXPORT
        {
            get { return GetValue(OperatorLimit.LIMIT_SALE_COST_ASSAY_EXPORT); }
        }

        public static bool LIMIT_PRODUCT_SALE_SORT_EXPORT
        {
            get { return GetValue(OperatorLimit.LIMIT_PRODUCT_SALE_SORT_EXPORT); }
        }

        public static bool LIMIT_CLIENT_SALE_SORT_EXPORT
        {
            get { return GetValue(OperatorLimit.LIMIT_CLIENT_SALE_SORT_EXPORT); }
        }

        public static bool LIMIT_EMPLOYEE_SALE_SORT_EXPORT
        {
            get { return GetValue(OperatorLimit.LIMIT_EMPLOYEE_SALE_SORT_EXPORT); }
        }

        public static bool LIMIT_STOCK_SALE_SORT_EXPORT
        {
            get { return GetValue(OperatorLimit.LIMIT_STOCK_SALE_SORT_EXPORT); }
        }

        public static bool LIMIT_SALE_DISTRIBUTING_STAT_EXPORT
        {
            get { return GetValue(OperatorLimit.LIMIT_SALE_DISTRIBUTING_STAT_EXPORT); }
        }

        public static bool LIMIT_AREA_SALE_SORT_EXPORT
        {
            get { return GetValue(OperatorLimit.LIMIT_AREA_SALE_SORT_EXPORT); }
        }

        public static bool LIMIT_SALABLE_PTYPE_EXPORT
        {
            get { return GetValue(OperatorLimit.LIMIT_SALABLE_PTYPE_EXPORT); }
        }

        public static bool LIMIT_UNSALABLE_PTYPE_EXPORT
        {
            get { return GetValue(OperatorLimit.LIMIT_UNSALABLE_PTYPE_EXPORT); }
        }

        public static bool LIMIT_BTYPE_SALE_DIST_EXPORT
        {
            get { return GetValue(OperatorLimit.LIMIT_BTYPE_SALE_DIST_EXPORT); }
        }

        public static bool LIMIT_EMPLOYEE_SALE_DIST_EXPORT
        {
            get { return GetValue(OperatorLimit.LIMIT_EMPLOYEE_SALE_DIST_EXPORT); }
        }

        public static bool LIMIT_KTYPE_SALE_DIST_EXPORT
        {
            get { return GetValue(OperatorLimit.LIMIT_KTYPE_SALE_DIST_EXPORT); }
        }

        public static bool LIMIT_SINGLE_PRODUCT_ANALYSE_EXPORT
        {
            get { return GetValue(OperatorLimit.LIMIT_SINGLE_PRODUCT_ANALYSE_EXPORT); }
        }

        /// <summary>
        /// Like every getter here, this one only forwards the key. The spelling of the name must
        /// match the OperatorLimit member used on the next line, and the flag carries no special
        /// handling.
        /// </summary>
        public static bool LIMIT_SALE_ORDER_ALERM_EXPORT
        {
            get { return GetValue(OperatorLimit.LIMIT_SALE_ORDER_ALERM_EXPORT); }
        }

        public static bool LIMIT_SALE_MONTH_COMP_EXPORT
        {
            get { return GetValue(OperatorLimit.LIMIT_SALE_MONTH_COMP_EXPORT); }
        }

        public static bool LIMIT_SALE_PTYPEMONTH_QUERY_EXPORT
        {
            get { return GetValue(OperatorLimit.LIMIT_SALE_PTYPEMONTH_QUERY_EXPORT); }
        }

        public static bool LIMIT_SALE_BTYPEMONTH_QUERY_EXPORT
        {
            get { return GetValue(OperatorLimit.LIMIT_SALE_BTYPEMONTH_QUERY_EXPORT); }
        }

        public static bool LIMIT_QP_LOSEBTYPEANSI_EXPORT
        {
            get { return GetValue(OperatorLimit.LIMIT_QP_LOSEBTYPEANSI_EXPORT); }
        }

        public static bool LIMIT_SALE_STAT_STOCKQUERY_EXPORT
        {
            get { return GetValue(OperatorLimit.LIMIT_SALE_STAT_STOCKQUERY_EXPORT); }
        }

        public static bool LIMIT_EMPLOYEE_SALE_REVIEW_EXPORT
        {
            get { return GetValue(OperatorLimit.LIMIT_EMPLOYEE_SALE_REVIEW_EXPORT); }
        }

        public static bool LIMIT_SALE_ORDER_SUMINFO_EXPORT
        {
            get { return GetValue(OperatorLimit.LIMIT_SALE_ORDER_SUMINFO_EXPORT); }
        }

        public static bool LIMIT_SALE_ORDER_GROUPMX_EXPORT
        {
            get { return GetValue(OperatorLimit.LIMIT_SALE_ORDER_GROUPMX_EXPORT); }
        }

        public static bool LIMIT_PRICEQUERY_BILL_EXPORT
        {
            get { return GetValue(OperatorLimit.LIMIT_PRICEQUERY_BILL_EXPORT); }
        }

        public static bool LIMIT_BUY_VCHTYPE_EXPORT
        {
            get { return GetValue(OperatorLimit.LIMIT_BUY_VCHTYPE_EXPORT); }
        }

        /// <summary>
        /// The double underscore is part of both identifiers. A reference written with a single
        /// underscore names a member that is not declared here, so call sites must copy the name
        /// exactly.
        /// </summary>
        public static bool LIMIT_BUY_BACK__EXPORT
        {
            get { return GetValue(OperatorLimit.LIMIT_BUY_BACK__EXPORT); }
        }

        public static bool LIMIT_BUY_GOODSEXCHANGE_EXPORT
        {
            get { return GetValue(OperatorLimit.LIMIT_BUY_GOODSEXCHANGE_EXPORT); }
        }

        public static bool LIMIT_GIVEME_EXPORT
        {
            get { return GetValue(OperatorLimit.LIMIT_GIVEME_EXPORT); }
        }

        /// <summary>
        /// These COMMISSION_BUY properties mirror the COMMISSION_SALE ones above in layout, but
        /// they read their own keys. A sale permission and the matching buy permission are resolved
        /// separately.
        /// </summary>
        public static bool LIMIT_COMMISSION_BUY_SEND_EXPORT
        {
            get { return GetValue(OperatorLimit.LIMIT_COMMISSION_BUY_SEND_EXPORT); }
        }

        public static bool LIMIT_COMMISSION_BUY_BACK_EXPORT
        {
            get { return GetValue(OperatorLimit.LIMIT_COMMISSION_BUY_BACK_EXPORT); }
        }

        public static bool LIMIT_COMMISSION_BUY_CHANGE_PRICE_EXPORT
        {
            get { return GetValue(OperatorLimit.LIMIT_COMMISSION_BUY_CHANGE_PRICE_EXPORT); }
        }

        public static bool LIMIT_COMMISSION_BUY_GATHERING_EXPORT
        {
            get { return GetValue(OperatorLimit.LIMIT_COMMISSION_BUY_GATHERING_EXPORT); }
        }

        public static bool LIMIT_QP_STOCKPTYPEBUY_EXPORT
        {
            get { return GetValue(OperatorLimit.LIMIT_QP_STOCKPTYPEBUY_EXPORT); }
        }

        public static bool LIMIT_PRICEQUERY_BILL_QUERY_EXPORT
        {
            get { return GetValue(OperatorLimit.LIMIT_PRICEQUERY_BILL_QUERY_EXPORT); }
        }

        public static bool LIMIT_BUYORDER_SEARCH_EXPORT
        {
            get { return GetValue(OperatorLimit.LIMIT_BUYORDER_SEARCH_EXPORT); }
        }

        public static bool LIMIT_BUYORDER_SUMINFO_EXPORT
        {
            get { return GetValue(OperatorLimit.LIMIT_BUYORDER_SUMINFO_EXPORT); }
        }

        public static bool LIMIT_BUYORDER_MXINFO_EXPORT
        {
            get { return GetValue(OperatorLimit.LIMIT_BUYORDER_MXINFO_EXPORT); }
        }

        /// <summary>
        /// The letter groups in these STAT names are kept verbatim. As with the earlier COMMISSION
        /// flags, each getter passes its own key and they share no state.
        /// </summary>
        public static bool LIMIT_COMMISSION_SB_STAT_EXPORT
        {
            get { return GetValue(OperatorLimit.LIMIT_COMMISSION_SB_STAT_EXPORT); }
        }

        public static bool LIMIT_COMMISSION_SK_STAT_EXPORT
        {
            get { return GetValue(OperatorLimit.LIMIT_COMMISSION_SK_STAT_EXPORT); }
        }

        public static bool LIMIT_COMMISSION_SJ_STAT_EXPORT
        {
            get { return GetValue(OperatorLimit.LIMIT_COMMISSION_SJ_STAT_EXPORT); }
        }

        public static bool LIMIT_COMMISSION_SGP_STAT_EXPORT
        {
            get { return GetValue(OperatorLimit.LIMIT_COMMISSION_SGP_STAT_EXPORT); }
        }

        public static bool LIMIT_BUY_REPORT_EXPORT
        {
            get { return GetValue(OperatorLimit.LIMIT_BUY_REPORT_EXPORT); }
        }

        public static bool LIMIT_GOODS_BUY_STAT_EXPORT
        {
            get { return GetValue(OperatorLimit.LIMIT_GOODS_BUY_STAT_EXPORT); }
        }

        public static bool LIMIT_SUPPLY_BUY_STAT_EXPORT
        {
            get { return GetValue(OperatorLimit.LIMIT_SUPPLY_BUY_STAT_EXPORT); }
        }

        public static bool LIMIT_GIVEME_P_VCHTYPE_EXPORT
        {
            get { return GetValue(OperatorLimit.LIMIT_GIVEME_P_VCHTYPE_EXPORT); }
        }

        public static bool LIMIT_GIVEME_B_VCHTYPE_EXPORT
        {
            get { return GetValue(OperatorLimit.LIMIT_GIVEME_B_VCHTYPE_EXPORT); }
        }

        public static bool LIMIT_BUY_PTYPEMONTH_QUERY_EXPORT
        {
            get { return GetValue(OperatorLimit.LIMIT_BUY_PTYPEMONTH_QUERY_EXPORT); }
        }

        public static bool LIMIT_BUY_BTYPEMONTH_QUERY_EXPORT
        {
            get { return GetValue(OperatorLimit.LIMIT_BUY_BTYPEMONTH_QUERY_EXPORT); }
        }

        public static bool LIMIT_BUY_ORDER_ALERM_EXPORT
        {
            get { return GetValue(OperatorLimit.LIMIT_BUY_ORDER_ALERM_EXPORT); }
        }

        public static bool LIMIT_QP_BTYPESALEANSI_EXPORT
        {
            get { return GetValue(OperatorLimit.LIMIT_QP_BTYPESALEANSI_EXPORT); }
        }

        /// <summary>
        /// This property and LIMIT_PRICE_ALLOT_EXPORT below pass different keys, so one being true
        /// does not make the other true. Use the property that matches the export actually being
        /// offered.
        /// </summary>
        public static bool LIMIT_ALLOT_EXPORT
        {
            get { return GetValue(OperatorLimit.LIMIT_ALLOT_EXPORT); }
        }

        public static bool LIMIT_PRICE_ALLOT_EXPORT
        {
            get { return GetValue(OperatorLimit.LIMIT_PRICE_ALLOT_EXPORT); }
        }

        public static bool LIMIT_STYPE_ALLOTOUT_EXPORT
        {
            get { return GetValue(OperatorLimit.LIMIT_STYPE_ALLOTOUT_EXPORT); }
        }

        public static bool LIMIT_STYPE_ALLOTIN_EXPORT
        {
            get { return GetValue(OperatorLimit.LIMIT_STYPE_ALLOTIN_EXPORT); }
        }

        /// <summary>
        /// The LOSE, GET, LEND, BORROW and their BACK variants that follow are separate one-key
        /// lookups. A caller that gates a pair of opposite actions must test both flags.
        /// </summary>
        public static bool LIMIT_LOSE_EXPORT
        {
            get { return GetValue(OperatorLimit.LIMIT_LOSE_EXPORT); }
        }

        public static bool LIMIT_GET_EXPORT
        {
            get { return GetValue(OperatorLimit.LIMIT_GET_EXPORT); }
        }

        public static bool LIMIT_LEND_EXPORT
        {
            get { return GetValue(OperatorLimit.LIMIT_LEND_EXPORT); }
        }

        public static bool LIMIT_BORROW_EXPORT
        {
            get { return GetValue(OperatorLimit.LIMIT_BORROW_EXPORT); }
        }

        public static bool LIMIT_LENDBACK_EXPORT
        {
            get { return GetValue(OperatorLimit.LIMIT_LENDBACK_EXPORT); }
        }

        public static bool LIMIT_BORROWBACK_EXPORT
        {
            get { return GetValue(OperatorLimit.LIMIT_BORROWBACK_EXPORT); }
        }

        public static bool LIMIT_PRODUCT_EXPORT
        {
            get { return GetValue(OperatorLimit.LIMIT_PRODUCT_EXPORT); }
        }

        public static bool LIMIT_SERIAL_SEARCH_EXPORT
        {
            get { return GetValue(OperatorLimit.LIMIT_SERIAL_SEARCH_EXPORT); }
        }

        public static bool LIMIT_SERIAL_DEAL_EXPORT
        {
            get { return GetValue(OperatorLimit.LIMIT_SERIAL_DEAL_EXPORT); }
        }

        public static bool LIMIT_BORROWLENDSERIAL_SEARCH_EXPORT
        {
            get { return GetValue(OperatorLimit.LIMIT_BORROWLENDSERIAL_SEARCH_EXPORT); }
        }

        /// <summary>
        /// This QUERY variant and the ALLOT flag earlier in the file read different OperatorLimit
        /// members. A screen that offers both exports checks each property on its own.
        /// </summary>
        public static bool LIMIT_ALLOT_QUERY_EXPORT
        {
            get { return GetValue(OperatorLimit.LIMIT_ALLOT_QUERY_EXPORT); }
        }

        public static bool LIMIT_STYPE_ALLOTOUT_VCHTYPE_QUERY_EXPORT
        {
            get { return GetValue(OperatorLimit.LIMIT_STYPE_ALLOTOUT_VCHTYPE_QUERY_EXPORT); }
        }

        public static bool LIMIT_STYPE_ALLOTIN_VCHTYPE_QUERY_EXPORT
        {
            get { return GetValue(OperatorLimit.LIMIT_STYPE_ALLOTIN_VCHTYPE_QUERY_EXPORT); }
        }

        public static bool LIMIT_STOCKCHECK_EXPORT
        {
            get { return GetValue(OperatorLimit.LIMIT_STOCKCHECK_EXPORT); }
        }

        public static bool LIMIT_LEND_SEARCH_EXPORT
        {
            get { return GetValue(OperatorLimit.LIMIT_LEND_SEARCH_EXPORT); }
        }

        public static bool LIMIT_BORROW_SEARCH_EXPORT
        {
            get { return GetValue(OperatorLimit.LIMIT_BORROW_SEARCH_EXPORT); }
        }

        public static bool LIMIT_LENDBORROW_SEARCH_EXPORT
        {
            get { return GetValue(OperatorLimit.LIMIT_LENDBORROW_SEARCH_EXPORT); }
        }

        public static bool LIMIT_GOODS_SEARCH_EXPORT
        {
            get { return GetValue(OperatorLimit.LIMIT_GOODS_SEARCH_EXPORT); }
        }

        public static bool LIMIT_QP_STOCKCARGOSPACE_EXPORT
        {
            get { return GetValue(OperatorLimit.LIMIT_QP_STOCKCARGOSPACE_EXPORT); }
        }

        public static bool LIMIT_VIRTUALSTOCKSTATUS_EXPORT
        {
            get { return GetValue(OperatorLimit.LIMIT_VIRTUALSTOCKSTATUS_EXPORT); }
        }

        public static bool LIMIT_GOODS_DISTRIBUTING_SEARCH_EXPORT
        {
            get { return GetValue(OperatorLimit.LIMIT_GOODS_DISTRIBUTING_SEARCH_EXPORT); }
        }

        public static bool LIMIT_GOODS_COLLECT_SEARCH_EXPORT
        {
            get { return GetValue(OperatorLimit.LIMIT_GOODS_COLLECT_SEARCH_EXPORT); }
        }

        /// <summary>
        /// C# identifiers are case-sensitive, so the mixed-case InOutStock part must be written
        /// exactly as declared, both here and in the OperatorLimit member and at every call site.
        /// </summary>
        public static bool LIMIT_GOODS_InOutStock_SEARCH_EXPORT
        {
            get { return GetValue(OperatorLimit.LIMIT_GOODS_InOutStock_SEARCH_EXPORT); }
        }

        public static bool LIMIT_DIAOBO_FENBU_EXPORT
        {
            get { return GetValue(OperatorLimit.LIMIT_DIAOBO_FENBU_EXPORT); }
        }

        public static bool LIMIT_MUTI_GOODS_SEAL_EXPORT
        {
            get { return GetValue(OperatorLimit.LIMIT_MUTI_GOODS_SEAL_EXPORT); }
        }

        public static bool LIMIT_GOODSVALIDDATE_QUERY_EXPORT
        {
            get { return GetValue(OperatorLimit.LIMIT_GOODSVALIDDATE_QUERY_EXPORT); }
        }

        public static bool LIMIT_GOODSNUMBER_TRACK_EXPORT
        {
            get { return GetValue(OperatorLimit.LIMIT_GOODSNUMBER_TRACK_EXPORT); }
        }

        public static bool LIMIT_NEAR_VALIDDATE_QUERY_EXPORT
        {
            get { return GetValue(OperatorLimit.LIMIT_NEAR_VALIDDATE_QUERY_EXPORT); }
        }

        public static bool LIMIT_PRODUCEMODEL_EXPORT
        {
            get { return GetValue(OperatorLimit.LIMIT_PRODUCEMODEL_EXPORT); }
        }

        public static bool LIMIT_QP_PACKAGESTAT_EXPORT
        {
            get { return GetValue(OperatorLimit.LIMIT_QP_PACKAGESTAT_EXPORT); }
        }

        public static bool LIMIT_QP_STOCKFLOW_EXPORT
        {
            get { return GetValue(OperatorLimit.LIMIT_QP_STOCKFLOW_EXPORT); }
        }

        public static bool LIMIT_QP_STOCKPTYPEANSI_EXPORT
        {
            get { return GetValue(OperatorLimit.LIMIT_QP_STOCKPTYPEANSI_EXPORT); }
        }

        /// <summary>
        /// The SET, UP and DOWN flags in this group each call GetValue once with their own key.
        /// Testing any one of them costs one call and implies nothing about the other two.
        /// </summary>
        public static bool LIMIT_QP_STOCKALERM_SET_EXPORT
        {
            get { return GetValue(OperatorLimit.LIMIT_QP_STOCKALERM_SET_EXPORT); }
        }

        public static bool LIMIT_QP_STOCKALERM_UP_EXPORT
        {
            get { return GetValue(OperatorLimit.LIMIT_QP_STOCKALERM_UP_EXPORT); }
        }

        public static bool LIMIT_QP_STOCKALERM_DOWN_EXPORT
        {
            get { return GetValue(OperatorLimit.LIMIT_QP_STOCKALERM_DOWN_EXPORT); }
        }

        public static bool LIMIT_INVOICE_SALEBILL_EXPORT
        {
            get { return GetValue(OperatorLimit.LIMIT_INVOICE_SALEBILL_EXPORT); }
        }

        public static bool LIMIT_INVOICE_BUYBILL_EXPORT
        {
            get { return GetValue(OperatorLimit.LIMIT_INVOICE_BUYBILL_EXPORT); }
        }

        /// <summary>
        /// This name also carries a double underscore, which the property and its OperatorLimit key
        /// share. LIMIT_GATHERING_REDUCE_EXPORT below uses a single underscore, so the two names do
        /// not follow one pattern and must each be typed as declared.
        /// </summary>
        public static bool LIMIT_GATHERING_ADD__EXPORT
        {
            get { return GetValue(OperatorLimit.LIMIT_GATHERING_ADD__EXPORT); }
        }

        public static bool LIMIT_GATHERING_REDUCE_EXPORT
        {
            get { return GetValue(OperatorLimit.LIMIT_GATHERING_REDUCE_EXPORT); }
        }

        public static bool LIMIT_PAY_ADD_EXPORT
        {
            get { return GetValue(OperatorLimit.LIMIT_PAY_ADD_EXPORT); }
        }

        public static bool LIMIT_PAY_REDUCE_EXPORT
        {
            get { return GetValue(OperatorLimit.LIMIT_PAY_REDUCE_EXPORT); }
        }

        /// <summary>
        /// GATHERING, PREGATHER, PAY and PREPAY are four independent flags. Any rule that one
        /// permission requires another would have to be applied by the caller or inside GetValue,
        /// because these getters apply none.
        /// </summary>
        public static bool LIMIT_GATHERING_EXPORT
        {
            get { return GetValue(OperatorLimit.LIMIT_GATHERING_EXPORT); }
        }

        public static bool LIMIT_PREGATHER_EXPORT
        {
            get { return GetValue(OperatorLimit.LIMIT_PREGATHER_EXPORT); }
        }

        public static bool LIMIT_PAY_EXPORT
        {
            get { return GetValue(OperatorLimit.LIMIT_PAY_EXPORT); }
        }

        public static bool LIMIT_PREPAY_EXPORT
        {
            get { return GetValue(OperatorLimit.LIMIT_PREPAY_EXPORT); }
        }

        public static bool LIMIT_ADVANTAGE_EXPORT
        {
            get { return GetValue(OperatorLimit.LIMIT_ADVANTAGE_EXPORT); }
        }

        public static bool LIMIT_ADVANTAGE_GET_VCH_EXPORT
        {
            get { return GetValue(OperatorLimit.LIMIT_ADVANTAGE_GET_VCH_EXPORT); }
        }

        /// <summary>
        /// This property and LIMIT_PRICEPROTECT_GET_EXPORT below pass different keys. Code offering
        /// both exports has to test both properties rather than infer one from the other.
        /// </summary>
        public static bool LIMIT_PRICEPROTECT_EXPORT
        {
            get { return GetValue(OperatorLimit.LIMIT_PRICEPROTECT_EXPORT); }
        }

        /// <summary>
        /// This is the final flag in this part of the class. It is read the same way as all the
        /// others: one GetValue call with the OperatorLimit member of the same name, evaluated
        /// fresh on each access.
        /// </summary>
        public static bool LIMIT_PRICEPROTECT_GET_EXPORT
        {
            // Whatever GetValue returns for this key is returned unchanged, with no negation or
            // combination, so a caller's if statement gets exactly the stored answer.
            get { return GetValue(OperatorLimit.LIMIT_PRICEPROTECT_GET_EXPORT); }
        }
    }
}
