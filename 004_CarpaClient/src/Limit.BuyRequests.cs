/*
 * Exposes a long run of read-only static bool properties on the partial class Limit. Each one
 * passes the OperatorLimit key of the same name from CarpaServer.Common.Proxy to GetValue and
 * returns its result unchanged. Nothing is stored in this file, so every read of a property calls
 * GetValue again. Whatever state GetValue consults is the only state these members share. Regions
 * only group the members for reading, and some groups are split across several regions or repeat a
 * heading.
 */
using Galbenia.Windows.Common;

namespace CarpaClient
{
    public partial class Limit : IClientCacheConsumer
    {
        #region 基础档案

        /// <summary>
        /// Shared pattern of every member below: the getter has no backing field, no guard and no
        /// fallback. It hands the matching key straight to GetValue, so true or false comes
        /// entirely from GetValue for that key.
        /// </summary>
        public static bool LIMIT_ATYPE_PYCODE_QUERY { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_ATYPE_PYCODE_QUERY); } }
        /// <summary>
        /// Each property name here is spelled exactly like the OperatorLimit key it passes.
        /// Searching one name therefore finds both the property and its key.
        /// </summary>
        public static bool LIMIT_ATYPE_COMMENT_QUERY { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_ATYPE_COMMENT_QUERY); } }

        /// <summary>
        /// The WITYPE group runs from here down to its COMMENT key, twelve keys in all. Each is
        /// read on its own, so a form that shows several of these fields checks several properties.
        /// </summary>
        public static bool LIMIT_WITYPE_ITEAMTYPE_QUERY { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_WITYPE_ITEAMTYPE_QUERY); } }
        public static bool LIMIT_WITYPE_CHARGEMODE_QUERY { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_WITYPE_CHARGEMODE_QUERY); } }
        public static bool LIMIT_WITYPE_AFULLNAME_QUERY { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_WITYPE_AFULLNAME_QUERY); } }
        public static bool LIMIT_WITYPE_MAINTAINDAYS_QUERY { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_WITYPE_MAINTAINDAYS_QUERY); } }
        public static bool LIMIT_WITYPE_MAINTAINMILEAGE_QUERY { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_WITYPE_MAINTAINMILEAGE_QUERY); } }
        public static bool LIMIT_WITYPE_PYCODE_QUERY { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_WITYPE_PYCODE_QUERY); } }
        /// <summary>
        /// USERDEFINE1 through USERDEFINE5 are five separate keys with no shared lookup. Adding a
        /// sixth needs a new OperatorLimit key and a new property line in the same shape.
        /// </summary>
        public static bool LIMIT_WITYPE_USERDEFINE1_QUERY { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_WITYPE_USERDEFINE1_QUERY); } }
        public static bool LIMIT_WITYPE_USERDEFINE2_QUERY { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_WITYPE_USERDEFINE2_QUERY); } }
        public static bool LIMIT_WITYPE_USERDEFINE3_QUERY { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_WITYPE_USERDEFINE3_QUERY); } }
        public static bool LIMIT_WITYPE_USERDEFINE4_QUERY { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_WITYPE_USERDEFINE4_QUERY); } }
        public static bool LIMIT_WITYPE_USERDEFINE5_QUERY { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_WITYPE_USERDEFINE5_QUERY); } }
        public static bool LIMIT_WITYPE_COMMENT_QUERY { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_WITYPE_COMMENT_QUERY); } }

        /// <summary>
        /// The WCITYPE group holds eighteen keys, ending at CFULLNAME_QUERY. Like the others, each
        /// key must exist in OperatorLimit or this line will not compile.
        /// </summary>
        public static bool LIMIT_WCITYPE_ENGINENUMBER_QUERY { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_WCITYPE_ENGINENUMBER_QUERY); } }
        public static bool LIMIT_WCITYPE_FRAMENUMBER_QUERY { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_WCITYPE_FRAMENUMBER_QUERY); } }
        public static bool LIMIT_WCITYPE_TRANSMISSIONNUMBER_QUERY { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_WCITYPE_TRANSMISSIONNUMBER_QUERY); } }
        public static bool LIMIT_WCITYPE_VIN_QUERY { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_WCITYPE_VIN_QUERY); } }
        public static bool LIMIT_WCITYPE_COLOR_QUERY { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_WCITYPE_COLOR_QUERY); } }
        public static bool LIMIT_WCITYPE_RECORDDATE_QUERY { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_WCITYPE_RECORDDATE_QUERY); } }
        public static bool LIMIT_WCITYPE_FORCEMAINTAINDATE_QUERY { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_WCITYPE_FORCEMAINTAINDATE_QUERY); } }
        public static bool LIMIT_WCITYPE_FORCEMAINTAINMILEAGE_QUERY { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_WCITYPE_FORCEMAINTAINMILEAGE_QUERY); } }
        /// <summary>
        /// FISTMAINTAINDATE and FISTMAINTAINMILEAGE are spelled this way in both the property and
        /// the key. Rename both sides together or not at all.
        /// </summary>
        public static bool LIMIT_WCITYPE_FISTMAINTAINDATE_QUERY { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_WCITYPE_FISTMAINTAINDATE_QUERY); } }
        public static bool LIMIT_WCITYPE_FISTMAINTAINMILEAGE_QUERY { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_WCITYPE_FISTMAINTAINMILEAGE_QUERY); } }
        public static bool LIMIT_WCITYPE_PYCODE_QUERY { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_WCITYPE_PYCODE_QUERY); } }
        public static bool LIMIT_WCITYPE_COMMENT_QUERY { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_WCITYPE_COMMENT_QUERY); } }
        public static bool LIMIT_WCITYPE_LEAVEFACTORYNUM_QUERY { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_WCITYPE_LEAVEFACTORYNUM_QUERY); } }
        public static bool LIMIT_WCITYPE_LEAVEFACTORYDATE_QUERY { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_WCITYPE_LEAVEFACTORYDATE_QUERY); } }
        public static bool LIMIT_WCITYPE_DRIVER_QUERY { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_WCITYPE_DRIVER_QUERY); } }
        public static bool LIMIT_WCITYPE_DRIVERMOBILEPHONE_QUERY { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_WCITYPE_DRIVERMOBILEPHONE_QUERY); } }
        public static bool LIMIT_WCITYPE_CARDNUMBER_QUERY { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_WCITYPE_CARDNUMBER_QUERY); } }
        public static bool LIMIT_WCITYPE_CFULLNAME_QUERY { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_WCITYPE_CFULLNAME_QUERY); } }

        /// <summary>
        /// Only three of the seven DIYPEIZHI_BILL keys are here. PRINT and EXPORT sit in the
        /// purchasing region, and EDIT and DELETE in the custom configuration region, so all three
        /// places matter when this group changes.
        /// </summary>
        public static bool LIMIT_DIYPEIZHI_BILL { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_DIYPEIZHI_BILL); } }
        public static bool LIMIT_DIYPEIZHI_BILL_SET { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_DIYPEIZHI_BILL_SET); } }
        public static bool LIMIT_DIYPEIZHI_BILL_QUERY { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_DIYPEIZHI_BILL_QUERY); } }

        /// <summary>
        /// UNITRATE1 and ATYPE TEL are placed apart from their prefix neighbours above. Their
        /// position has no effect on the value they return.
        /// </summary>
        public static bool LIMIT_PTYPE_UNITRATE1_QUERY { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_PTYPE_UNITRATE1_QUERY); } }
        public static bool LIMIT_ATYPE_TEL_QUERY { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_ATYPE_TEL_QUERY); } }

        /// <summary>
        /// Add, edit and delete are three independent keys. No combined property for them exists in
        /// this file, so a caller needing all three reads each one.
        /// </summary>
        public static bool LIMIT_OTHER_OPERATIONSORT_ADDNEW { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_OTHER_OPERATIONSORT_ADDNEW); } }
        public static bool LIMIT_OTHER_OPERATIONSORT_EDIT { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_OTHER_OPERATIONSORT_EDIT); } }
        public static bool LIMIT_OTHER_OPERATIONSORT_DELETE { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_OTHER_OPERATIONSORT_DELETE); } }

        #endregion
        #region 统计报表

        /// <summary>
        /// The report region starts here. PRINT and EXPORT are distinct keys, so each returns its
        /// own GetValue result for the area sales statistics.
        /// </summary>
        public static bool LIMIT_AREA_SALE_STAT_PRINT { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_AREA_SALE_STAT_PRINT); } }
        public static bool LIMIT_AREA_SALE_STAT_EXPORT { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_AREA_SALE_STAT_EXPORT); } }

        /// <summary>
        /// The buy and sale share-fee groups mirror each other. Each has BILL, VCHPASS, LOAD, PRINT
        /// and EXPORT: five keys apiece, ten in all.
        /// </summary>
        public static bool LIMIT_BUYSHAREFEEBILL_VCHTYPE_BILL { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_BUYSHAREFEEBILL_VCHTYPE_BILL); } }
        public static bool LIMIT_BUYSHAREFEEBILL_VCHTYPE_VCHPASS { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_BUYSHAREFEEBILL_VCHTYPE_VCHPASS); } }
        public static bool LIMIT_BUYSHAREFEEBILL_VCHTYPE_LOAD { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_BUYSHAREFEEBILL_VCHTYPE_LOAD); } }
        public static bool LIMIT_BUYSHAREFEEBILL_VCHTYPE_PRINT { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_BUYSHAREFEEBILL_VCHTYPE_PRINT); } }
        public static bool LIMIT_BUYSHAREFEEBILL_VCHTYPE_EXPORT { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_BUYSHAREFEEBILL_VCHTYPE_EXPORT); } }
        /// <summary>
        /// The sale share-fee keys follow the same order as the buy keys above. Keeping that order
        /// lets a change to one group be matched line by line in the other.
        /// </summary>
        public static bool LIMIT_SALESHAREFEEBILL_VCHTYPE_BILL { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_SALESHAREFEEBILL_VCHTYPE_BILL); } }
        public static bool LIMIT_SALESHAREFEEBILL_VCHTYPE_VCHPASS { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_SALESHAREFEEBILL_VCHTYPE_VCHPASS); } }
        public static bool LIMIT_SALESHAREFEEBILL_VCHTYPE_LOAD { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_SALESHAREFEEBILL_VCHTYPE_LOAD); } }
        public static bool LIMIT_SALESHAREFEEBILL_VCHTYPE_PRINT { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_SALESHAREFEEBILL_VCHTYPE_PRINT); } }
        public static bool LIMIT_SALESHAREFEEBILL_VCHTYPE_EXPORT { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_SALESHAREFEEBILL_VCHTYPE_EXPORT); } }

        public static bool LIMIT_PTYPE_MULTICODE_REPORT { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_PTYPE_MULTICODE_REPORT); } }

        /// <summary>
        /// Nine of the twelve keys in this run have REPORTIN counterparts in the import region
        /// below. EXPENSE_ALLOCATE, ZWINI and ACCOUNT_REPORT_REPORT have none in this file, and a
        /// REPORT key returning true says nothing about its REPORTIN key.
        /// </summary>
        public static bool LIMIT_INI_GOODS_REPORT { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_INI_GOODS_REPORT); } }
        public static bool LIMIT_INI_AR_REPORT { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_INI_AR_REPORT); } }
        public static bool LIMIT_INI_AP_REPORT { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_INI_AP_REPORT); } }
        public static bool LIMIT_COMMISSION_STOCK_WT_START_REPORT { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_COMMISSION_STOCK_WT_START_REPORT); } }
        public static bool LIMIT_COMMISSION_STOCK_ST_START_REPORT { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_COMMISSION_STOCK_ST_START_REPORT); } }
        /// <summary>
        /// The import counterpart of this key is spelled LIMIT_LENDSTAR_REPORINT in both property
        /// and key. A search for LENDSTAR_REPORTIN will not find it.
        /// </summary>
        public static bool LIMIT_LENDSTAR_REPORT { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_LENDSTAR_REPORT); } }
        public static bool LIMIT_WX_INI_GOODSSTOCKS_QUERY_REPORT { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_WX_INI_GOODSSTOCKS_QUERY_REPORT); } }
        public static bool LIMIT_INI_FIXED_REPORT { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_INI_FIXED_REPORT); } }
        public static bool LIMIT_INI_EXPENSE_ALLOCATE_REPORT { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_INI_EXPENSE_ALLOCATE_REPORT); } }
        public static bool LIMIT_INI_BANK_REPORT { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_INI_BANK_REPORT); } }
        public static bool LIMIT_INI_ZWINI_REPORT { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_INI_ZWINI_REPORT); } }
        /// <summary>
        /// REPORT appears twice in both the property name and the key name. Callers must use the
        /// name exactly as written.
        /// </summary>
        public static bool LIMIT_INI_ACCOUNT_REPORT_REPORT { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_INI_ACCOUNT_REPORT_REPORT); } }
        #endregion
        #region 采购管理
        /// <summary>
        /// The purchase-request keys split into four parts. There is a base key, four sub-area keys
        /// (QUERY, PLAN, REQUESTBILL, STATE_QUERY), a REPORT and PRINT pair for each sub-area and
        /// for the base, and eight action keys further down.
        /// </summary>
        public static bool LIMIT_BUYREQUESTBILL { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_BUYREQUESTBILL); } }
        public static bool LIMIT_BUYREQUESTBILL_QUERY { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_BUYREQUESTBILL_QUERY); } }
        public static bool LIMIT_BUYREQUESTBILL_PLAN { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_BUYREQUESTBILL_PLAN); } }
        public static bool LIMIT_BUYREQUESTBILL_REQUESTBILL { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_BUYREQUESTBILL_REQUESTBILL); } }
        public static bool LIMIT_BUYREQUESTBILL_STATE_QUERY { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_BUYREQUESTBILL_STATE_QUERY); } }
        /// <summary>
        /// MONTH_CLOSE_REPORT sits among the purchase-request keys without their prefix. Its region
        /// changes nothing about what it returns.
        /// </summary>
        public static bool LIMIT_MONTH_CLOSE_REPORT { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_MONTH_CLOSE_REPORT); } }

        /// <summary>
        /// The REPORT and PRINT pairs follow the same order as the four sub-area keys above.
        /// Keeping that pattern means a new sub-area also takes a pair here.
        /// </summary>
        public static bool LIMIT_BUYREQUESTBILL_QUERY_REPORT { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_BUYREQUESTBILL_QUERY_REPORT); } }
        public static bool LIMIT_BUYREQUESTBILL_QUERY_PRINT { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_BUYREQUESTBILL_QUERY_PRINT); } }
        public static bool LIMIT_BUYREQUESTBILL_PLAN_REPORT { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_BUYREQUESTBILL_PLAN_REPORT); } }
        public static bool LIMIT_BUYREQUESTBILL_PLAN_PRINT { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_BUYREQUESTBILL_PLAN_PRINT); } }
        public static bool LIMIT_BUYREQUESTBILL_REQUESTBILL_REPORT { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_BUYREQUESTBILL_REQUESTBILL_REPORT); } }
        public static bool LIMIT_BUYREQUESTBILL_REQUESTBILL_PRINT { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_BUYREQUESTBILL_REQUESTBILL_PRINT); } }
        public static bool LIMIT_BUYREQUESTBILL_STATE_QUERY_REPORT { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_BUYREQUESTBILL_STATE_QUERY_REPORT); } }
        public static bool LIMIT_BUYREQUESTBILL_STATE_QUERY_PRINT { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_BUYREQUESTBILL_STATE_QUERY_PRINT); } }
        /// <summary>
        /// These DIYPEIZHI_BILL PRINT and EXPORT keys, and CREDIT_MANAGE_EXPORT, are placed in this
        /// region although they share no prefix with the purchase-request keys.
        /// </summary>
        public static bool LIMIT_DIYPEIZHI_BILL_PRINT { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_DIYPEIZHI_BILL_PRINT); } }
        public static bool LIMIT_DIYPEIZHI_BILL_EXPORT { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_DIYPEIZHI_BILL_EXPORT); } }
        public static bool LIMIT_CREDIT_MANAGE_EXPORT { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_CREDIT_MANAGE_EXPORT); } }



        /// <summary>
        /// REPORT and PRINT for the base BUYREQUESTBILL key come after the sub-area pairs, not
        /// beside the base key at the top of the region.
        /// </summary>
        public static bool LIMIT_BUYREQUESTBILL_REPORT { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_BUYREQUESTBILL_REPORT); } }
        public static bool LIMIT_BUYREQUESTBILL_PRINT { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_BUYREQUESTBILL_PRINT); } }
        /// <summary>
        /// Eight action keys follow, DEL through REQUESTBILL_ACTION. Each is looked up separately,
        /// so a screen offering several actions checks one property per action.
        /// </summary>
        public static bool LIMIT_BUYREQUESTBILL_DEL { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_BUYREQUESTBILL_DEL); } }
        public static bool LIMIT_BUYREQUESTBILL_RECEPT { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_BUYREQUESTBILL_RECEPT); } }
        public static bool LIMIT_BUYREQUESTBILL_FEEDBACK { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_BUYREQUESTBILL_FEEDBACK); } }
        public static bool LIMIT_BUYREQUESTBILL_REPAIR { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_BUYREQUESTBILL_REPAIR); } }
        public static bool LIMIT_BUYREQUESTBILL_CANCEL { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_BUYREQUESTBILL_CANCEL); } }
        /// <summary>
        /// DISCTRIBUTE is spelled this way in both the property and the OperatorLimit key. Renaming
        /// the key means editing this line as well.
        /// </summary>
        public static bool LIMIT_BUYREQUESTBILL_DISCTRIBUTE { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_BUYREQUESTBILL_DISCTRIBUTE); } }
        public static bool LIMIT_BUYREQUESTBILL_RESET { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_BUYREQUESTBILL_RESET); } }
        public static bool LIMIT_BUYREQUESTBILL_REQUESTBILL_ACTION { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_BUYREQUESTBILL_REQUESTBILL_ACTION); } }



        #endregion

        #region 调拨配车
        /// <summary>
        /// Two keys make up this region. NAME_QUERY carries no area prefix, so its name alone does
        /// not tie it to this region.
        /// </summary>
        public static bool LIMIT_VIRTUALSTOCKSTATUS_EXPRESS_SET { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_VIRTUALSTOCKSTATUS_EXPRESS_SET); } }
        public static bool LIMIT_NAME_QUERY { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_NAME_QUERY); } }
        #endregion

        #region 报表导入
        /// <summary>
        /// The import region starts with seven BASE_EXPORTIN keys, one per base record kind. Nine
        /// report import keys and three bill import keys follow.
        /// </summary>
        public static bool LIMIT_DEPARTMENT_BASE_EXPORTIN { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_DEPARTMENT_BASE_EXPORTIN); } }
        public static bool LIMIT_EMPLOYEE_BASE_EXPORTIN { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_EMPLOYEE_BASE_EXPORTIN); } }
        public static bool LIMIT_STOCK_BASE_EXPORTIN { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_STOCK_BASE_EXPORTIN); } }
        public static bool LIMIT_AREA_BASE_EXPORTIN { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_AREA_BASE_EXPORTIN); } }
        public static bool LIMIT_CLIENT_BASE_EXPORTIN { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_CLIENT_BASE_EXPORTIN); } }
        public static bool LIMIT_SUPPLY_BASE_EXPORTIN { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_SUPPLY_BASE_EXPORTIN); } }
        public static bool LIMIT_GOODS_BASE_EXPORTIN { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_GOODS_BASE_EXPORTIN); } }

        /// <summary>
        /// These REPORTIN keys mirror the REPORT keys of the report region, though not quite in
        /// order. BANK comes before FIXED here, while FIXED comes before EXPENSE_ALLOCATE and BANK
        /// there.
        /// </summary>
        public static bool LIMIT_INI_GOODS_REPORTIN { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_INI_GOODS_REPORTIN); } }
        public static bool LIMIT_INI_AR_REPORTIN { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_INI_AR_REPORTIN); } }
        public static bool LIMIT_INI_AP_REPORTIN { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_INI_AP_REPORTIN); } }
        public static bool LIMIT_COMMISSION_STOCK_WT_START_REPORTIN { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_COMMISSION_STOCK_WT_START_REPORTIN); } }
        public static bool LIMIT_COMMISSION_STOCK_ST_START_REPORTIN { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_COMMISSION_STOCK_ST_START_REPORTIN); } }
        /// <summary>
        /// REPORINT is the spelling in the property and the key alike, and callers must reference
        /// it exactly this way.
        /// </summary>
        public static bool LIMIT_LENDSTAR_REPORINT { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_LENDSTAR_REPORINT); } }
        public static bool LIMIT_WX_INI_GOODSSTOCKS_QUERY_REPORTIN { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_WX_INI_GOODSSTOCKS_QUERY_REPORTIN); } }
        public static bool LIMIT_INI_BANK_REPORTIN { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_INI_BANK_REPORTIN); } }
        public static bool LIMIT_INI_FIXED_REPORTIN { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_INI_FIXED_REPORTIN); } }
        /// <summary>
        /// Three bill import keys close the region: buy, allot and sale. Each is a separate key
        /// looked up on its own.
        /// </summary>
        public static bool LIMIT_BUY_VCHTYPE_EXPORTIN { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_BUY_VCHTYPE_EXPORTIN); } }
        public static bool LIMIT_ALLOT_EXPORTIN { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_ALLOT_EXPORTIN); } }
        public static bool LIMIT_SALE_EXPORTIN { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_SALE_EXPORTIN); } }
        #endregion
        #region 销售计划

        /// <summary>
        /// This is the only member of its region. It is a single EXPORT key, and no separate PRINT
        /// key for the sales plan appears in this file.
        /// </summary>
        public static bool LIMIT_SALE_PLAN_QUERY_EXPORT { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_SALE_PLAN_QUERY_EXPORT); } }  //导出打印权限

        #endregion

        #region 自定义配置
        /// <summary>
        /// 编辑权限
        /// </summary>
        public static bool LIMIT_DIYPEIZHI_BILL_EDIT { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_DIYPEIZHI_BILL_EDIT); } }
        /// <summary>
        /// 删除权限
        /// </summary>
        public static bool LIMIT_DIYPEIZHI_BILL_DELETE { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_DIYPEIZHI_BILL_DELETE); } }
        #endregion

        #region 保养信息设置
        /// <summary>
        /// The maintenance info group uses six keys in VIEW, NEW, MOD, DEL, PRINT, EXPORT order.
        /// The transport mode and error description groups below follow the same six-key shape.
        /// </summary>
        public static bool LIMIT_MAINTAIN_INFO_VIEW { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_MAINTAIN_INFO_VIEW); } }
        public static bool LIMIT_MAINTAIN_INFO_NEW { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_MAINTAIN_INFO_NEW); } }
        public static bool LIMIT_MAINTAIN_INFO_MOD { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_MAINTAIN_INFO_MOD); } }
        public static bool LIMIT_MAINTAIN_INFO_DEL { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_MAINTAIN_INFO_DEL); } }
        public static bool LIMIT_MAINTAIN_INFO_PRINT { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_MAINTAIN_INFO_PRINT); } }
        public static bool LIMIT_MAINTAIN_INFO_EXPORT { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_MAINTAIN_INFO_EXPORT); } }
        #endregion

        #region 运输方式设置
        /// <summary>
        /// This group has the same six-key shape as the maintenance group above. Each key still has
        /// to exist in OperatorLimit for the line to compile.
        /// </summary>
        public static bool LIMIT_TRANSPORTMODE_INFO_VIEW { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_TRANSPORTMODE_INFO_VIEW); } }
        public static bool LIMIT_TRANSPORTMODE_INFO_NEW { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_TRANSPORTMODE_INFO_NEW); } }
        public static bool LIMIT_TRANSPORTMODE_INFO_MOD { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_TRANSPORTMODE_INFO_MOD); } }
        public static bool LIMIT_TRANSPORTMODE_INFO_DEL { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_TRANSPORTMODE_INFO_DEL); } }
        public static bool LIMIT_TRANSPORTMODE_INFO_PRINT { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_TRANSPORTMODE_INFO_PRINT); } }
        public static bool LIMIT_TRANSPORTMODE_INFO_EXPORT { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_TRANSPORTMODE_INFO_EXPORT); } }
        #endregion

        #region 首保车辆预警信息
        /// <summary>
        /// The PRINT and EXPORT keys for this alert live in a second region with the same heading
        /// further down. The force maintenance alert below is split the same way.
        /// </summary>
        public static bool LIMIT_FIRST_MAINTAIN_ALERT { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_FIRST_MAINTAIN_ALERT); } }
        #endregion

        #region 强保车辆预警信息
        /// <summary>
        /// This is the base key of the force maintenance alert. Its PRINT and EXPORT keys sit two
        /// regions further down, under a repeated heading.
        /// </summary>
        public static bool LIMIT_FORCE_MAINTAIN_ALERT { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_FORCE_MAINTAIN_ALERT); } }
        #endregion

        #region 故障类型设置
        /// <summary>
        /// The error description group follows the six-key VIEW to EXPORT order used by the two
        /// settings groups above.
        /// </summary>
        public static bool LIMIT_ERRORDESCRIPTION_VIEW { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_ERRORDESCRIPTION_VIEW); } }
        public static bool LIMIT_ERRORDESCRIPTION_NEW { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_ERRORDESCRIPTION_NEW); } }
        public static bool LIMIT_ERRORDESCRIPTION_MOD { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_ERRORDESCRIPTION_MOD); } }
        public static bool LIMIT_ERRORDESCRIPTION_DEL { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_ERRORDESCRIPTION_DEL); } }
        public static bool LIMIT_ERRORDESCRIPTION_PRINT { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_ERRORDESCRIPTION_PRINT); } }
        public static bool LIMIT_ERRORDESCRIPTION_EXPORT { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_ERRORDESCRIPTION_EXPORT); } }
        #endregion

        #region 首保车辆预警信息
        /// <summary>
        /// This is the second region with this heading. It adds only the PRINT and EXPORT keys for
        /// the alert whose base key sits above.
        /// </summary>
        public static bool LIMIT_FIRST_MAINTAIN_ALERT_PRINT { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_FIRST_MAINTAIN_ALERT_PRINT); } }
        public static bool LIMIT_FIRST_MAINTAIN_ALERT_EXPORT { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_FIRST_MAINTAIN_ALERT_EXPORT); } }
        #endregion
        #region 强保车辆预警信息
        /// <summary>
        /// These are the PRINT and EXPORT keys for the force maintenance alert, also under a
        /// heading that appears twice in this file.
        /// </summary>
        public static bool LIMIT_FORCE_MAINTAIN_ALERT_PRINT { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_FORCE_MAINTAIN_ALERT_PRINT); } }
        public static bool LIMIT_FORCE_MAINTAIN_ALERT_EXPORT { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_FORCE_MAINTAIN_ALERT_EXPORT); } }
        #endregion

        #region 客户基础档案——>客户累计销售
        /// <summary>
        /// The customer and supplier totals both use the BTYPE prefix, with SALETOTAL and BUYTOTAL.
        /// BTYPE also prefixes the buy-back query keys further down.
        /// </summary>
        public static bool LIMIT_BTYPE_SALETOTAL_VIEW { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_BTYPE_SALETOTAL_VIEW); } }
        #endregion

        #region 供应商基础档案——>供应商累计采购
        public static bool LIMIT_BTYPE_BUYTOTAL_VIEW { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_BTYPE_BUYTOTAL_VIEW); } }
        #endregion



        #region 未成交订单查询
        /// <summary>
        /// The query, print and export keys form one triple here. The same triple shape repeats for
        /// the two buy-back groups, the price change group and the employee reward group below.
        /// </summary>
        public static bool LIMIT_NOTCOMPLETE_ORDER_QUERY { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_NOTCOMPLETE_ORDER_QUERY); } }
        public static bool LIMIT_NOTCOMPLETE_ORDER_QUERY_PRINT { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_NOTCOMPLETE_ORDER_QUERY_PRINT); } }
        public static bool LIMIT_NOTCOMPLETE_ORDER_QUERY_EXPORT { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_NOTCOMPLETE_ORDER_QUERY_EXPORT); } }
        #endregion
        #region 垫款管理
        /// <summary>
        /// NAVIAGATE is spelled this way on both sides, and this is the only key in its region.
        /// </summary>
        public static bool LIMIT_NAVIAGATE_MANAGE { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_NAVIAGATE_MANAGE); } }
        #endregion
        #region 商品返利查询
        /// <summary>
        /// The PTYPE and BTYPE buy-back triples differ only in their prefix. Changes to one usually
        /// need the same edit in the other to keep them parallel.
        /// </summary>
        public static bool LIMIT_PTYPE_BUYBACK_QUERY { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_PTYPE_BUYBACK_QUERY); } }
        public static bool LIMIT_PTYPE_BUYBACK_QUERY_PRINT { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_PTYPE_BUYBACK_QUERY_PRINT); } }
        public static bool LIMIT_PTYPE_BUYBACK_QUERY_EXPORT { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_PTYPE_BUYBACK_QUERY_EXPORT); } }
        #endregion
        #region 客户返利查询
        public static bool LIMIT_BTYPE_BUYBACK_QUERY { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_BTYPE_BUYBACK_QUERY); } }
        public static bool LIMIT_BTYPE_BUYBACK_QUERY_PRINT { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_BTYPE_BUYBACK_QUERY_PRINT); } }
        public static bool LIMIT_BTYPE_BUYBACK_QUERY_EXPORT { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_BTYPE_BUYBACK_QUERY_EXPORT); } }
        #endregion
        #region 销售价调价单
        /// <summary>
        /// This is a query-print-export triple under the price change heading, read key by key like
        /// every other member.
        /// </summary>
        public static bool LIMIT_QP_NIVP_CHANGE_TYPE { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_QP_NIVP_CHANGE_TYPE); } }
        public static bool LIMIT_QP_NIVP_CHANGE_TYPE_PRINT { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_QP_NIVP_CHANGE_TYPE_PRINT); } }
        public static bool LIMIT_QP_NIVP_CHANGE_TYPE_EXPORT { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_QP_NIVP_CHANGE_TYPE_EXPORT); } }
        #endregion
        #region 人员奖励统计
        /// <summary>
        /// DISCARID is spelled this way in both the property and the key. Keep the exact name when
        /// calling it.
        /// </summary>
        public static bool LIMIT_EMPLOYEE_DISCARID_SUM { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_EMPLOYEE_DISCARID_SUM); } }
        public static bool LIMIT_EMPLOYEE_DISCARID_SUM_PRINT { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_EMPLOYEE_DISCARID_SUM_PRINT); } }
        public static bool LIMIT_EMPLOYEE_DISCARID_SUM_EXPORT { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_EMPLOYEE_DISCARID_SUM_EXPORT); } }
        #endregion

        #region 门户桌面
        /// <summary>
        /// The two desktop keys are separate, so each desktop's result depends only on its own key.
        /// </summary>
        public static bool LIMIT_OA_PERSONDESKTOP { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_OA_PERSONDESKTOP); } }
        public static bool LIMIT_OA_COMPANYDESKTOP { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_OA_COMPANYDESKTOP); } }
        #endregion

        #region 个人邮箱
        /// <summary>
        /// This single key makes up its region, in the same getter shape as the rest.
        /// </summary>
        public static bool LIMIT_OA_PERSONMAIL { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_OA_PERSONMAIL); } }
        #endregion
        #region 考勤管理


        /// <summary>
        /// The attendance keys come in four parts: seven setup and entry keys, a DATASUM triple, a
        /// DATA_MX triple, and one key with a LIMT prefix.
        /// </summary>
        public static bool LIMIT_TIMEWORK_SET { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_TIMEWORK_SET); } }
        /// <summary>
        /// HOLODY here and HOLODAY four lines below are distinct keys with distinct spellings. Each
        /// must be referenced exactly as written.
        /// </summary>
        public static bool LIMIT_TIMEWORK_HOLODY_SET { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_TIMEWORK_HOLODY_SET); } }
        public static bool LIMIT_TIMEWORK_DATABIND_SET { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_TIMEWORK_DATABIND_SET); } }
        public static bool LIMIT_TIMEWORK_DATACLEAR { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_TIMEWORK_DATACLEAR); } }
        public static bool LIMIT_TIMEWORK_ADDDATA { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_TIMEWORK_ADDDATA); } }
        public static bool LIMIT_TIMEWORK_ADDHOLODAY { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_TIMEWORK_ADDHOLODAY); } }
        public static bool LIMIT_TIMEWORK_NEWCARD { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_TIMEWORK_NEWCARD); } }

        /// <summary>
        /// DATASUM and its PRINT and EXPORT keys follow the query, print and export triple used
        /// elsewhere in this class.
        /// </summary>
        public static bool LIMIT_TIMEWORK_DATASUM { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_TIMEWORK_DATASUM); } }
        public static bool LIMIT_TIMEWORK_DATASUM_PRINT { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_TIMEWORK_DATASUM_PRINT); } }
        public static bool LIMIT_TIMEWORK_DATASUM_EXPORT { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_TIMEWORK_DATASUM_EXPORT); } }


        /// <summary>
        /// DATA_MX repeats the same triple shape, with three separate lookups.
        /// </summary>
        public static bool LIMIT_TIMEWORK_DATA_MX { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_TIMEWORK_DATA_MX); } }
        public static bool LIMIT_TIMEWORK_DATA_MX_PRINT { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_TIMEWORK_DATA_MX_PRINT); } }
        public static bool LIMIT_TIMEWORK_DATA_MX_EXPORT { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMIT_TIMEWORK_DATA_MX_EXPORT); } }

        /// <summary>
        /// This name starts with LIMT, not LIMIT, in both the property and the OperatorLimit key. A
        /// search for the LIMIT_ prefix will skip it.
        /// </summary>
        public static bool LIMT_TIMEWORK_LEVEALDATA { get { return GetValue(CarpaServer.Common.Proxy.OperatorLimit.LIMT_TIMEWORK_LEVEALDATA); } }

        #endregion
     }
}
