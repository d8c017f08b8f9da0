/*
 * Exposes a long run of read-only static bool properties on the partial Limit class, each backed
 * by one call to GetValue with the OperatorLimit member of exactly the same name. None of the
 * properties keeps a field or cache, so every read goes back to GetValue and returns whatever it
 * answers at that moment. Because the properties are static, callers read them off the type itself
 * with no Limit instance. The properties share no state of their own and need no calling order.
 */
using CarpaServer.Common.Proxy;
using Galbenia.Windows.Common;

namespace CarpaClient
{
    public partial class Limit : IClientCacheConsumer
    {
        /// <summary>
        /// Every property below follows one rule: its name matches an OperatorLimit member
        /// character for character, and its getter passes that member to GetValue. To add a new
        /// flag, add the OperatorLimit member first and then a property of the identical name here.
        /// Renaming only one side breaks the one-to-one pairing the rest of this file keeps.
        /// </summary>
        public static bool LIMIT_QP_REPAIR_INTPRICE
        {
            // GetValue is called from a static getter with no instance or type qualifier, so it
            // has to be a static member reachable from Limit. Its result is returned unchanged as
            // this property's bool.
            get { return GetValue(OperatorLimit.LIMIT_QP_REPAIR_INTPRICE); }
        }
        /// <summary>
        /// No backing field sits behind this or any sibling property. Two reads in a row each call
        /// GetValue, so a caller that needs one consistent answer across several checks should read
        /// the property once into a local.
        /// </summary>
        public static bool LIMIT_QP_FIRSTREPAIR
        {
            get { return GetValue(OperatorLimit.LIMIT_QP_FIRSTREPAIR); }
        }

        /// <summary>
        /// The getters from here down are indented differently from the two above, but they behave
        /// the same way. Each still returns GetValue's answer for the matching OperatorLimit
        /// member.
        /// </summary>
        public static bool LIMIT_QP_CARWASHREPORT
        {
        get { return GetValue(OperatorLimit.LIMIT_QP_CARWASHREPORT); }
        }
        public static bool LIMIT_QP_CARWASHCHECKREPORT
        {
        get { return GetValue(OperatorLimit.LIMIT_QP_CARWASHCHECKREPORT); }
        }
        /// <summary>
        /// The spelling REPARIROPRATIONREPORT is used on both the property and the OperatorLimit
        /// member. Any code that refers to either one must use this exact spelling, or it will not
        /// compile against this pairing.
        /// </summary>
        public static bool LIMIT_QP_REPARIROPRATIONREPORT
        {
        get { return GetValue(OperatorLimit.LIMIT_QP_REPARIROPRATIONREPORT); }
        }
        public static bool LIMIT_QP_FIRSTREPAIRREPORT
        {
        get { return GetValue(OperatorLimit.LIMIT_QP_FIRSTREPAIRREPORT); }
        }
        public static bool LIMIT_QP_REPAIRETYPEANSI
        {
        get { return GetValue(OperatorLimit.LIMIT_QP_REPAIRETYPEANSI); }
        }
        public static bool LIMIT_QP_REPAIRITEMSANSI
        {
        get { return GetValue(OperatorLimit.LIMIT_QP_REPAIRITEMSANSI); }
        }
        public static bool LIMIT_QP_CYCLEQUERY
        {
        get { return GetValue(OperatorLimit.LIMIT_QP_CYCLEQUERY); }
        }
        public static bool LIMIT_QP_VIPTYPESET
        {
        get { return GetValue(OperatorLimit.LIMIT_QP_VIPTYPESET); }
        }
        public static bool LIMIT_QP_VIPCARDSET
        {
        get { return GetValue(OperatorLimit.LIMIT_QP_VIPCARDSET); }
        }
        /// <summary>
        /// The NIVP stem on this group and the NVIP stem just below are spelled differently. Each
        /// property still forwards to the OperatorLimit member of its own spelling.
        /// </summary>
        public static bool LIMIT_QP_NIVP_BIRTHDAYALERT
        {
        get { return GetValue(OperatorLimit.LIMIT_QP_NIVP_BIRTHDAYALERT); }
        }
        public static bool LIMIT_QP_NIVP_REACHDAYALERT
        {
        get { return GetValue(OperatorLimit.LIMIT_QP_NIVP_REACHDAYALERT); }
        }
        public static bool LIMIT_QP_NIVP_EVENTALERT
        {
        get { return GetValue(OperatorLimit.LIMIT_QP_NIVP_EVENTALERT); }
        }
        public static bool LIMIT_QP_NIVP_PARAMETERSET
        {
        get { return GetValue(OperatorLimit.LIMIT_QP_NIVP_PARAMETERSET); }
        }
        public static bool LIMIT_QP_NIVP_DISAPPEAR
        {
        get { return GetValue(OperatorLimit.LIMIT_QP_NIVP_DISAPPEAR); }
        }
        public static bool LIMIT_QP_NIVP_SUM
        {
        get { return GetValue(OperatorLimit.LIMIT_QP_NIVP_SUM); }
        }
        public static bool LIMIT_QP_NVIP_VIPDETAILQUERY
        {
        get { return GetValue(OperatorLimit.LIMIT_QP_NVIP_VIPDETAILQUERY); }
        }
        public static bool LIMIT_QP_YYDAYREPORT
        {
        get { return GetValue(OperatorLimit.LIMIT_QP_YYDAYREPORT); }
        }
        public static bool LIMIT_QP_YYMONTHREPORT
        {
        get { return GetValue(OperatorLimit.LIMIT_QP_YYMONTHREPORT); }
        }
        public static bool LIMIT_QP_YYYEARREPORT
        {
        get { return GetValue(OperatorLimit.LIMIT_QP_YYYEARREPORT); }
        }
        public static bool LIMIT_QP_STOCKCARGOSPACE
        {
        get { return GetValue(OperatorLimit.LIMIT_QP_STOCKCARGOSPACE); }
        }
        public static bool LIMIT_QP_BOSSLIST
        {
        get { return GetValue(OperatorLimit.LIMIT_QP_BOSSLIST); }
        }
        public static bool LIMIT_QP_STOCKPTYPEBUY
        {
        get { return GetValue(OperatorLimit.LIMIT_QP_STOCKPTYPEBUY); }
        }
        public static bool LIMIT_QP_STOCKPTYPEANSI
        {
        get { return GetValue(OperatorLimit.LIMIT_QP_STOCKPTYPEANSI); }
        }
        /// <summary>
        /// LIMIT_STOCKUNCHECK has no QP segment, unlike its neighbours. It still maps to the
        /// OperatorLimit member with that exact name, so the missing segment must not be added on
        /// one side only.
        /// </summary>
        public static bool LIMIT_STOCKUNCHECK
        {
        get { return GetValue(OperatorLimit.LIMIT_STOCKUNCHECK); }
        }
        public static bool LIMIT_QP_STOCKFLOW
        {
        get { return GetValue(OperatorLimit.LIMIT_QP_STOCKFLOW); }
        }
        public static bool LIMIT_QP_BTYPESALEANSI
        {
        get { return GetValue(OperatorLimit.LIMIT_QP_BTYPESALEANSI); }
        }
        public static bool LIMIT_QP_LOSEBTYPEANSI
        {
        get { return GetValue(OperatorLimit.LIMIT_QP_LOSEBTYPEANSI); }
        }
        public static bool LIMIT_QP_MULSTOCKCONFIG
        {
        get { return GetValue(OperatorLimit.LIMIT_QP_MULSTOCKCONFIG); }
        }
        public static bool LIMIT_QP_PACKAGESTAT
        {
        get { return GetValue(OperatorLimit.LIMIT_QP_PACKAGESTAT); }
        }
        public static bool LIMIT_QP_VIPCZ_BILL
        {
        get { return GetValue(OperatorLimit.LIMIT_QP_VIPCZ_BILL); }
        }
        public static bool LIMIT_QP_VIPXCCZ_BILL
        {
        get { return GetValue(OperatorLimit.LIMIT_QP_VIPXCCZ_BILL); }
        }
        public static bool LIMIT_VIP_JFCL_BILL
        {
        get { return GetValue(OperatorLimit.LIMIT_VIP_JFCL_BILL); }
        }
        public static bool LIMIT_VIP_XFTZ_BILL
        {
        get { return GetValue(OperatorLimit.LIMIT_VIP_XFTZ_BILL); }
        }
        /// <summary>
        /// The STOCKALERM stem is spelled the same way on both sides across this group and the
        /// batch-import property below. Searches for these keys must use this spelling.
        /// </summary>
        public static bool LIMIT_QP_STOCKALERM_SET
        {
        get { return GetValue(OperatorLimit.LIMIT_QP_STOCKALERM_SET); }
        }
        public static bool LIMIT_STOCKALERM_BATCHIMPORT
        {
            get { return GetValue(OperatorLimit.LIMIT_STOCKALERM_BATCHIMPORT); }
        }
        public static bool LIMIT_QP_STOCKALERM_UP
        {
        get { return GetValue(OperatorLimit.LIMIT_QP_STOCKALERM_UP); }
        }
        public static bool LIMIT_QP_STOCKALERM_DOWN
        {
        get { return GetValue(OperatorLimit.LIMIT_QP_STOCKALERM_DOWN); }
        }
        public static bool LIMIT_SALE_STAT_STOCKQUERY
        {
        get { return GetValue(OperatorLimit.LIMIT_SALE_STAT_STOCKQUERY); }
        }
        public static bool LIMIT_SALEINFO_DAYFX
        {
        get { return GetValue(OperatorLimit.LIMIT_SALEINFO_DAYFX); }
        }
        public static bool LIMIT_SALEINFO_MONTHFX
        {
        get { return GetValue(OperatorLimit.LIMIT_SALEINFO_MONTHFX); }
        }
        public static bool LIMIT_BTYPE_BUY_SORT
        {
        get { return GetValue(OperatorLimit.LIMIT_BTYPE_BUY_SORT); }
        }
        public static bool LIMIT_EMPLOYEE_SALE_REVIEW
        {
        get { return GetValue(OperatorLimit.LIMIT_EMPLOYEE_SALE_REVIEW); }
        }
        /// <summary>
        /// These four properties carry a MOVEDATA segment ahead of the QP stem. Each maps only to
        /// its own OperatorLimit member, so none of them reads the same key as the similarly named
        /// QP_REPAIR properties further down.
        /// </summary>
        public static bool LIMIT_MOVEDATA_QP_REPAIRAUTOTYPE
        {
        get { return GetValue(OperatorLimit.LIMIT_MOVEDATA_QP_REPAIRAUTOTYPE); }
        }
        public static bool LIMIT_MOVEDATA_QP_REPAIRAUTOINFO
        {
        get { return GetValue(OperatorLimit.LIMIT_MOVEDATA_QP_REPAIRAUTOINFO); }
        }
        public static bool LIMIT_MOVEDATA_QP_REPAIRITEMS
        {
        get { return GetValue(OperatorLimit.LIMIT_MOVEDATA_QP_REPAIRITEMS); }
        }
        public static bool LIMIT_MOVEDATA_QP_REPAIRSETMEAL
        {
        get { return GetValue(OperatorLimit.LIMIT_MOVEDATA_QP_REPAIRSETMEAL); }
        }
        public static bool LIMIT_QP_CENTCHANGE_BILL
        {
        get { return GetValue(OperatorLimit.LIMIT_QP_CENTCHANGE_BILL); }
        }
        public static bool LIMIT_QP_VIPCZ_SEARCH
        {
        get { return GetValue(OperatorLimit.LIMIT_QP_VIPCZ_SEARCH); }
        }
        public static bool LIMIT_QP_JFDHCX
        {
        get { return GetValue(OperatorLimit.LIMIT_QP_JFDHCX); }
        }
        public static bool LIMIT_PRICEQUERY_BILL
        {
        get { return GetValue(OperatorLimit.LIMIT_PRICEQUERY_BILL); }
        }
        public static bool LIMIT_PRICERESPONSE_BILL
        {
        get { return GetValue(OperatorLimit.LIMIT_PRICERESPONSE_BILL); }
        }
        public static bool LIMIT_PRICEQUERY_BILL_QUERY
        {
        get { return GetValue(OperatorLimit.LIMIT_PRICEQUERY_BILL_QUERY); }
        }
        public static bool LIMIT_PRICERESPONSE_BILL_QUERY
        {
        get { return GetValue(OperatorLimit.LIMIT_PRICERESPONSE_BILL_QUERY); }
        }
        public static bool LIMIT_INSURANCEITEMS_BILL_QUERY
        {
        get { return GetValue(OperatorLimit.LIMIT_INSURANCEITEMS_BILL_QUERY); }
        }
        public static bool LIMIT_INSURANCEPTYPE_BILL_QUERY
        {
        get { return GetValue(OperatorLimit.LIMIT_INSURANCEPTYPE_BILL_QUERY); }
        }
        public static bool LIMIT_INSURANCE_BILL_QUERY
        {
        get { return GetValue(OperatorLimit.LIMIT_INSURANCE_BILL_QUERY); }
        }
        public static bool LIMIT_INSURANCEBILL_VCHTYPE
        {
        get { return GetValue(OperatorLimit.LIMIT_INSURANCEBILL_VCHTYPE); }
        }
        /// <summary>
        /// LIMIT_COMMON_EXPANDCOM_COM and LIMIT_COMMON_EXPANDCOM_EXP read their own keys. The
        /// suffixed _ADDNEW, _EDIT, _DELETE and _PRINT properties further down read separate keys.
        /// Reading the bare property tells nothing about any of the suffixed ones.
        /// </summary>
        public static bool LIMIT_COMMON_EXPANDCOM_COM
        {
        get { return GetValue(OperatorLimit.LIMIT_COMMON_EXPANDCOM_COM); }
        }
        public static bool LIMIT_COMMON_EXPANDCOM_EXP
        {
        get { return GetValue(OperatorLimit.LIMIT_COMMON_EXPANDCOM_EXP); }
        }
        public static bool LIMIT_PRICERESPONSE_BILL_DELETE
        {
        get { return GetValue(OperatorLimit.LIMIT_PRICERESPONSE_BILL_DELETE); }
        }
        public static bool LIMIT_PRICEQUERY_BILL_DELETE
        {
        get { return GetValue(OperatorLimit.LIMIT_PRICEQUERY_BILL_DELETE); }
        }
        
        /// <summary>
        /// From here the getters go back to the deeper indentation. Several stems now appear in
        /// pairs ending in _VCHPASS and _LOAD, and each suffix is a separate OperatorLimit key of
        /// its own.
        /// </summary>
        public static bool LIMIT_INSURANCEBILL_VCHPASS
        {
            get { return GetValue(OperatorLimit.LIMIT_INSURANCEBILL_VCHPASS); }
        }
        public static bool LIMIT_INSURANCEBILL_LOAD
        {
            get { return GetValue(OperatorLimit.LIMIT_INSURANCEBILL_LOAD); }
        }
        public static bool LIMIT_QP_FIRSTREPAIR_VCHPASS
        {
            get { return GetValue(OperatorLimit.LIMIT_QP_FIRSTREPAIR_VCHPASS); }
        }
        public static bool LIMIT_QP_FIRSTREPAIR_LOAD
        {
            get { return GetValue(OperatorLimit.LIMIT_QP_FIRSTREPAIR_LOAD); }
        }
        public static bool LIMIT_QP_CARWASH_LOAD
        {
            get { return GetValue(OperatorLimit.LIMIT_QP_CARWASH_LOAD); }
        }
        public static bool LIMIT_QP_VIPCZ_LOAD
        {
            get { return GetValue(OperatorLimit.LIMIT_QP_VIPCZ_LOAD); }
        }
        public static bool LIMIT_QP_VIPCC_LOAD
        {
            get { return GetValue(OperatorLimit.LIMIT_QP_VIPCC_LOAD); }
        }
        public static bool LIMIT_QP_FINANCE_AUDITING
        {
            get { return GetValue(OperatorLimit.LIMIT_QP_FINANCE_AUDITING); }
        }
        public static bool LIMIT_QP_VIPCARD_EDIT
        {
            get { return GetValue(OperatorLimit.LIMIT_QP_VIPCARD_EDIT); }
        }
        public static bool LIMIT_QP_VIPCARDPASSWORD_EDIT
        {
            get { return GetValue(OperatorLimit.LIMIT_QP_VIPCARDPASSWORD_EDIT); }
        }
        public static bool LIMIT_QP_VIPCARDSTATE_EDIT
        {
            get { return GetValue(OperatorLimit.LIMIT_QP_VIPCARDSTATE_EDIT); }
        }
        public static bool LIMIT_QP_CENTCHANGE_VCHPASS
        {
            get { return GetValue(OperatorLimit.LIMIT_QP_CENTCHANGE_VCHPASS); }
        }
        public static bool LIMIT_QP_CENTCHANGE_LOAD
        {
            get { return GetValue(OperatorLimit.LIMIT_QP_CENTCHANGE_LOAD); }
        }
        /// <summary>
        /// The REPAIRITEMS, REPAIRAUTOINFO, REPAIRAUTOTYPE and REPAIRMEAL groups each have five
        /// suffixes: ADDNEW, EDIT, ADDSORT, DELETE and PRINT. The groups from CHARGINGSTANDARDS
        /// onward have no ADDSORT property. Code that loops over suffixes by name would therefore
        /// find four, not five, for those stems.
        /// </summary>
        public static bool LIMIT_QP_REPAIRITEMS_ADDNEW
        {
            get { return GetValue(OperatorLimit.LIMIT_QP_REPAIRITEMS_ADDNEW); }
        }
        public static bool LIMIT_QP_REPAIRITEMS_EDIT
        {
            get { return GetValue(OperatorLimit.LIMIT_QP_REPAIRITEMS_EDIT); }
        }
        public static bool LIMIT_QP_REPAIRITEMS_ADDSORT
        {
            get { return GetValue(OperatorLimit.LIMIT_QP_REPAIRITEMS_ADDSORT); }
        }
        public static bool LIMIT_QP_REPAIRITEMS_DELETE
        {
            get { return GetValue(OperatorLimit.LIMIT_QP_REPAIRITEMS_DELETE); }
        }
        public static bool LIMIT_QP_REPAIRITEMS_PRINT
        {
            get { return GetValue(OperatorLimit.LIMIT_QP_REPAIRITEMS_PRINT); }
        }
        public static bool LIMIT_QP_REPAIRAUTOINFO_ADDNEW
        {
            get { return GetValue(OperatorLimit.LIMIT_QP_REPAIRAUTOINFO_ADDNEW); }
        }
        public static bool LIMIT_QP_REPAIRAUTOINFO_EDIT
        {
            get { return GetValue(OperatorLimit.LIMIT_QP_REPAIRAUTOINFO_EDIT); }
        }
        public static bool LIMIT_QP_REPAIRAUTOINFO_ADDSORT
        {
            get { return GetValue(OperatorLimit.LIMIT_QP_REPAIRAUTOINFO_ADDSORT); }
        }
        public static bool LIMIT_QP_REPAIRAUTOINFO_DELETE
        {
            get { return GetValue(OperatorLimit.LIMIT_QP_REPAIRAUTOINFO_DELETE); }
        }
        public static bool LIMIT_QP_REPAIRAUTOINFO_PRINT
        {
            get { return GetValue(OperatorLimit.LIMIT_QP_REPAIRAUTOINFO_PRINT); }
        }
        public static bool LIMIT_QP_REPAIRAUTOTYPE_ADDNEW
        {
            get { return GetValue(OperatorLimit.LIMIT_QP_REPAIRAUTOTYPE_ADDNEW); }
        }
        public static bool LIMIT_QP_REPAIRAUTOTYPE_EDIT
        {
            get { return GetValue(OperatorLimit.LIMIT_QP_REPAIRAUTOTYPE_EDIT); }
        }
        public static bool LIMIT_QP_REPAIRAUTOTYPE_ADDSORT
        {
            get { return GetValue(OperatorLimit.LIMIT_QP_REPAIRAUTOTYPE_ADDSORT); }
        }
        public static bool LIMIT_QP_REPAIRAUTOTYPE_DELETE
        {
            get { return GetValue(OperatorLimit.LIMIT_QP_REPAIRAUTOTYPE_DELETE); }
        }
        public static bool LIMIT_QP_REPAIRAUTOTYPE_PRINT
        {
            get { return GetValue(OperatorLimit.LIMIT_QP_REPAIRAUTOTYPE_PRINT); }
        }
        public static bool LIMIT_QP_REPAIRMEAL_ADDNEW
        {
            get { return GetValue(OperatorLimit.LIMIT_QP_REPAIRMEAL_ADDNEW); }
        }
        public static bool LIMIT_QP_REPAIRMEAL_EDIT
        {
            get { return GetValue(OperatorLimit.LIMIT_QP_REPAIRMEAL_EDIT); }
        }
        public static bool LIMIT_QP_REPAIRMEAL_ADDSORT
        {
            get { return GetValue(OperatorLimit.LIMIT_QP_REPAIRMEAL_ADDSORT); }
        }
        public static bool LIMIT_QP_REPAIRMEAL_DELETE
        {
            get { return GetValue(OperatorLimit.LIMIT_QP_REPAIRMEAL_DELETE); }
        }
        public static bool LIMIT_QP_REPAIRMEAL_PRINT
        {
            get { return GetValue(OperatorLimit.LIMIT_QP_REPAIRMEAL_PRINT); }
        }
        /// <summary>
        /// CHARGINGSTANDARDS, OPERATIONSORT and REPAIRMODE each expose only ADDNEW, EDIT, DELETE
        /// and PRINT. Each of those resolves to its own OperatorLimit member.
        /// </summary>
        public static bool LIMIT_QP_CHARGINGSTANDARDS_ADDNEW
        {
            get { return GetValue(OperatorLimit.LIMIT_QP_CHARGINGSTANDARDS_ADDNEW); }
        }
        public static bool LIMIT_QP_CHARGINGSTANDARDS_EDIT
        {
            get { return GetValue(OperatorLimit.LIMIT_QP_CHARGINGSTANDARDS_EDIT); }
        }
        public static bool LIMIT_QP_CHARGINGSTANDARDS_DELETE
        {
            get { return GetValue(OperatorLimit.LIMIT_QP_CHARGINGSTANDARDS_DELETE); }
        }
        public static bool LIMIT_QP_CHARGINGSTANDARDS_PRINT
        {
            get { return GetValue(OperatorLimit.LIMIT_QP_CHARGINGSTANDARDS_PRINT); }
        }
        public static bool LIMIT_QP_OPERATIONSORT_ADDNEW
        {
            get { return GetValue(OperatorLimit.LIMIT_QP_OPERATIONSORT_ADDNEW); }
        }
        public static bool LIMIT_QP_OPERATIONSORT_EDIT
        {
            get { return GetValue(OperatorLimit.LIMIT_QP_OPERATIONSORT_EDIT); }
        }
        public static bool LIMIT_QP_OPERATIONSORT_DELETE
        {
            get { return GetValue(OperatorLimit.LIMIT_QP_OPERATIONSORT_DELETE); }
        }
        public static bool LIMIT_QP_OPERATIONSORT_PRINT
        {
            get { return GetValue(OperatorLimit.LIMIT_QP_OPERATIONSORT_PRINT); }
        }
        public static bool LIMIT_QP_REPAIRMODE_ADDNEW
        {
            get { return GetValue(OperatorLimit.LIMIT_QP_REPAIRMODE_ADDNEW); }
        }
        public static bool LIMIT_QP_REPAIRMODE_EDIT
        {
            get { return GetValue(OperatorLimit.LIMIT_QP_REPAIRMODE_EDIT); }
        }
        public static bool LIMIT_QP_REPAIRMODE_DELETE
        {
            get { return GetValue(OperatorLimit.LIMIT_QP_REPAIRMODE_DELETE); }
        }
        public static bool LIMIT_QP_REPAIRMODE_PRINT
        {
            get { return GetValue(OperatorLimit.LIMIT_QP_REPAIRMODE_PRINT); }
        }
        /// <summary>
        /// The COM and EXP families below each repeat the four-suffix pattern. Each suffixed
        /// property reads its own key, never the bare LIMIT_COMMON_EXPANDCOM_COM or _EXP key.
        /// </summary>
        public static bool LIMIT_COMMON_EXPANDCOM_COM_ADDNEW
        {
            get { return GetValue(OperatorLimit.LIMIT_COMMON_EXPANDCOM_COM_ADDNEW); }
        }
        public static bool LIMIT_COMMON_EXPANDCOM_COM_EDIT
        {
            get { return GetValue(OperatorLimit.LIMIT_COMMON_EXPANDCOM_COM_EDIT); }
        }
        public static bool LIMIT_COMMON_EXPANDCOM_COM_DELETE
        {
            get { return GetValue(OperatorLimit.LIMIT_COMMON_EXPANDCOM_COM_DELETE); }
        }
        public static bool LIMIT_COMMON_EXPANDCOM_COM_PRINT
        {
            get { return GetValue(OperatorLimit.LIMIT_COMMON_EXPANDCOM_COM_PRINT); }
        }
        public static bool LIMIT_COMMON_EXPANDCOM_EXP_ADDNEW
        {
            get { return GetValue(OperatorLimit.LIMIT_COMMON_EXPANDCOM_EXP_ADDNEW); }
        }
        public static bool LIMIT_COMMON_EXPANDCOM_EXP_EDIT
        {
            get { return GetValue(OperatorLimit.LIMIT_COMMON_EXPANDCOM_EXP_EDIT); }
        }
        public static bool LIMIT_COMMON_EXPANDCOM_EXP_DELETE
        {
            get { return GetValue(OperatorLimit.LIMIT_COMMON_EXPANDCOM_EXP_DELETE); }
        }
        public static bool LIMIT_COMMON_EXPANDCOM_EXP_PRINT
        {
            get { return GetValue(OperatorLimit.LIMIT_COMMON_EXPANDCOM_EXP_PRINT); }
        }
        /// <summary>
        /// LIMIT_QP_EMPLOYEE_GROUP is a bare key, and the four suffixed properties after it are
        /// separate keys. A false here does not, by this code alone, force the suffixed ones to
        /// false.
        /// </summary>
        public static bool LIMIT_QP_EMPLOYEE_GROUP
        {
            get { return GetValue(OperatorLimit.LIMIT_QP_EMPLOYEE_GROUP); }
        }
        public static bool LIMIT_QP_EMPLOYEE_GROUP_ADDNEW
        {
            get { return GetValue(OperatorLimit.LIMIT_QP_EMPLOYEE_GROUP_ADDNEW); }
        }
        public static bool LIMIT_QP_EMPLOYEE_GROUP_EDIT
        {
            get { return GetValue(OperatorLimit.LIMIT_QP_EMPLOYEE_GROUP_EDIT); }
        }
        public static bool LIMIT_QP_EMPLOYEE_GROUP_DELETE
        {
            get { return GetValue(OperatorLimit.LIMIT_QP_EMPLOYEE_GROUP_DELETE); }
        }
        public static bool LIMIT_QP_EMPLOYEE_GROUP_PRINT
        {
            get { return GetValue(OperatorLimit.LIMIT_QP_EMPLOYEE_GROUP_PRINT); }
        }
        /// <summary>
        /// AUTOTYPE follows the same four-suffix pattern as the groups above. Its keys are distinct
        /// from the REPAIRAUTOTYPE ones.
        /// </summary>
        public static bool LIMIT_QP_AUTOTYPE_ADDNEW
        {
            get { return GetValue(OperatorLimit.LIMIT_QP_AUTOTYPE_ADDNEW); }
        }
        public static bool LIMIT_QP_AUTOTYPE_EDIT
        {
            get { return GetValue(OperatorLimit.LIMIT_QP_AUTOTYPE_EDIT); }
        }
        public static bool LIMIT_QP_AUTOTYPE_DELETE
        {
            get { return GetValue(OperatorLimit.LIMIT_QP_AUTOTYPE_DELETE); }
        }
        public static bool LIMIT_QP_AUTOTYPE_PRINT
        {
            get { return GetValue(OperatorLimit.LIMIT_QP_AUTOTYPE_PRINT); }
        }
        /// <summary>
        /// CARGOSPACESET exposes only EDIT and PRINT. Other suffixes for this stem are not
        /// available from this class.
        /// </summary>
        public static bool LIMIT_QP_CARGOSPACESET_EDIT
        {
            get { return GetValue(OperatorLimit.LIMIT_QP_CARGOSPACESET_EDIT); }
        }
        public static bool LIMIT_QP_CARGOSPACESET_PRINT
        {
            get { return GetValue(OperatorLimit.LIMIT_QP_CARGOSPACESET_PRINT); }
        }
        public static bool LIMIT_QP_COSPRICE_VIEW
        {
            get { return GetValue(OperatorLimit.LIMIT_QP_COSPRICE_VIEW); }
        }
        public static bool LIMIT_QP_PTYPEDETAIL
        {
            get { return GetValue(OperatorLimit.LIMIT_QP_PTYPEDETAIL); }
        }
        public static bool LIMIT_QP_STOCKDISTRIBUTING
        {
            get { return GetValue(OperatorLimit.LIMIT_QP_STOCKDISTRIBUTING); }
        }
        /// <summary>
        /// A trailing space after the property name here, and after a few names below, does not
        /// change the identifier. The property still compiles to LIMIT_QP_EXPORTBILLDETAIL and
        /// forwards to the member of that name.
        /// </summary>
        public static bool LIMIT_QP_EXPORTBILLDETAIL 
        {
            get { return GetValue(OperatorLimit.LIMIT_QP_EXPORTBILLDETAIL); }
        }
        public static bool LIMIT_QP_HISQUOTEPRICE
        {
            get { return GetValue(OperatorLimit.LIMIT_QP_HISQUOTEPRICE); }
        }
        public static bool LIMIT_QP_HISSALEORDER
        {
            get { return GetValue(OperatorLimit.LIMIT_QP_HISSALEORDER); }
        }
        public static bool LIMIT_QP_HISSALECIRCS
        {
            get { return GetValue(OperatorLimit.LIMIT_QP_HISSALECIRCS); }
        }
        public static bool LIMIT_QP_VIRTUALSTOCK_ASKPRICE
        {
            get { return GetValue(OperatorLimit.LIMIT_QP_VIRTUALSTOCK_ASKPRICE); }
        }
        public static bool LIMIT_QP_HISBUYORDER
        {
            get { return GetValue(OperatorLimit.LIMIT_QP_HISBUYORDER); }
        }
        public static bool LIMIT_QP_BARCODEPRINT
        {
            get { return GetValue(OperatorLimit.LIMIT_QP_BARCODEPRINT); }
        }
        public static bool LIMIT_QP_BUYPRICEANALSIS
        {
            get { return GetValue(OperatorLimit.LIMIT_QP_BUYPRICEANALSIS); }
        }

        public static bool LIMIT_QP_PRICEADJUST
        {
            get { return GetValue(OperatorLimit.LIMIT_QP_PRICEADJUST); }
        }

        /// <summary>
        /// The tab after this name is whitespace only. The property is still LIMIT_QP_TRYBALANCE
        /// and maps to the OperatorLimit member with that name.
        /// </summary>
        public static bool LIMIT_QP_TRYBALANCE	
        {
            get { return GetValue(OperatorLimit.LIMIT_QP_TRYBALANCE); }
        }
        public static bool LIMIT_QP_PRICEQUOTIETY_EDIT 
        {
            get { return GetValue(OperatorLimit.LIMIT_QP_PRICEQUOTIETY_EDIT); }
        }
        public static bool LIMIT_QP_RECEPTIONREG 
        {
            get { return GetValue(OperatorLimit.LIMIT_QP_RECEPTIONREG); }
        }
        public static bool LIMIT_QP_REPAIRBALANCEBILL 
        {
            get { return GetValue(OperatorLimit.LIMIT_QP_REPAIRBALANCEBILL); }
        }
        public static bool LIMIT_QP_ATTEMPER 
        {
            get { return GetValue(OperatorLimit.LIMIT_QP_ATTEMPER); }
        }
        /// <summary>
        /// The MATERIAL and BACKINGOUT properties have no QP segment. Each _VCHPASS and _LOAD
        /// variant further down is its own key and is read independently of the base property.
        /// </summary>
        public static bool LIMIT_MATERIALOUTSTOCK
        {
            get { return GetValue(OperatorLimit.LIMIT_MATERIALOUTSTOCK); }
        }
        public static bool LIMIT_MATERIALBACKSTOCK
        {
            get { return GetValue(OperatorLimit.LIMIT_MATERIALBACKSTOCK); }
        }

        public static bool LIMIT_BACKINGOUTBILL
        {
            get { return GetValue(OperatorLimit.LIMIT_BACKINGOUTBILL); }
        }
        public static bool LIMIT_QP_SUCCORBILL
        {
            get { return GetValue(OperatorLimit.LIMIT_QP_SUCCORBILL); }
        }
        public static bool LIMIT_QP_THREEPACKETSBILL
        {
            get { return GetValue(OperatorLimit.LIMIT_QP_THREEPACKETSBILL); }
        }
        public static bool LIMIT_QP_REPAIRTALKBACK
        {
            get { return GetValue(OperatorLimit.LIMIT_QP_REPAIRTALKBACK); }
        }
        /// <summary>
        /// The _VCHPASS and _LOAD properties from here are separate flags from their base
        /// properties. A caller that needs both the base and a suffixed flag must read each one.
        /// </summary>
        public static bool LIMIT_QP_RECEPTIONREG_VCHPASS
        {
            get { return GetValue(OperatorLimit.LIMIT_QP_RECEPTIONREG_VCHPASS); }
        }
        public static bool LIMIT_MATERIALOUTSTOCK_VCHPASS
        {
            get { return GetValue(OperatorLimit.LIMIT_MATERIALOUTSTOCK_VCHPASS); }
        }
        public static bool LIMIT_MATERIALOUTSTOCK_LOAD
        {
            get { return GetValue(OperatorLimit.LIMIT_MATERIALOUTSTOCK_LOAD); }
        }
        public static bool LIMIT_MATERIALBACKSTOCK_VCHPASS
        {
            get { return GetValue(OperatorLimit.LIMIT_MATERIALBACKSTOCK_VCHPASS); }
        }
        public static bool LIMIT_MATERIALBACKSTOCK_LOAD
        {
            get { return GetValue(OperatorLimit.LIMIT_MATERIALBACKSTOCK_LOAD); }
        }
        public static bool LIMIT_BACKINGOUTBILL_VCHPASS
        {
            get { return GetValue(OperatorLimit.LIMIT_BACKINGOUTBILL_VCHPASS); }
        }
        public static bool LIMIT_QP_SUCCORBILL_VCHPASS
        {
            get { return GetValue(OperatorLimit.LIMIT_QP_SUCCORBILL_VCHPASS); }
        }
        public static bool LIMIT_QP_THREEPACKETSBILL_VCHPASS
        {
            get { return GetValue(OperatorLimit.LIMIT_QP_THREEPACKETSBILL_VCHPASS); }
        }
        /// <summary>
        /// LIMIT_QP_THREEPACKETSBILL has both a _VCHPASS and a _LOAD key, but RECEPTIONREG,
        /// BACKINGOUTBILL and SUCCORBILL have only _VCHPASS. Code that assumes a matching _LOAD
        /// property for every _VCHPASS one will not compile for those stems.
        /// </summary>
        public static bool LIMIT_QP_THREEPACKETSBILL_LOAD
        {
            get { return GetValue(OperatorLimit.LIMIT_QP_THREEPACKETSBILL_LOAD); }
        }
        /// <summary>
        /// The RECEPATION spelling is used on both the property and its OperatorLimit member. It is
        /// the name callers must use.
        /// </summary>
        public static bool LIMIT_RECEPATION_QUERY
        {
            get { return GetValue(OperatorLimit.LIMIT_RECEPATION_QUERY); }
        }
        public static bool LIMIT_BACKINGOUT_QUERY
        {
            get { return GetValue(OperatorLimit.LIMIT_BACKINGOUT_QUERY); }
        }
        public static bool LIMIT_REPAIROPERATION_QUERY
        {
            get { return GetValue(OperatorLimit.LIMIT_REPAIROPERATION_QUERY); }
        }
        public static bool LIMIT_STOPITEMS_QUERY
        {
            get { return GetValue(OperatorLimit.LIMIT_STOPITEMS_QUERY); }
        }
        public static bool LIMIT_EXPIRENOCOMPLETE_QUERY
        {
            get { return GetValue(OperatorLimit.LIMIT_EXPIRENOCOMPLETE_QUERY); }
        }
        public static bool LIMIT_PICKINGBILL_QUERY
        {
            get { return GetValue(OperatorLimit.LIMIT_PICKINGBILL_QUERY); }
        }
        public static bool LIMIT_PTYPEPICKINGBILL_QUERY
        {
            get { return GetValue(OperatorLimit.LIMIT_PTYPEPICKINGBILL_QUERY); }
        }
        public static bool LIMIT_BALANCEBILL_QUERY
        {
            get { return GetValue(OperatorLimit.LIMIT_BALANCEBILL_QUERY); }
        }
        public static bool LIMIT_SUCCORBILL_QUERY
        {
            get { return GetValue(OperatorLimit.LIMIT_SUCCORBILL_QUERY); }
        }
        public static bool LIMIT_THREEPACKETS_QUERY
        {
            get { return GetValue(OperatorLimit.LIMIT_THREEPACKETS_QUERY); }
        }
        public static bool LIMIT_PACKETSITEMS_QUERY
        {
            get { return GetValue(OperatorLimit.LIMIT_PACKETSITEMS_QUERY); }
        }
        public static bool LIMIT_PACKETSPTYPE_QUERY
        {
            get { return GetValue(OperatorLimit.LIMIT_PACKETSPTYPE_QUERY); }
        }
        public static bool LIMIT_REPAIRTALKBACKAWOKE_QUERY
        {
            get { return GetValue(OperatorLimit.LIMIT_REPAIRTALKBACKAWOKE_QUERY); }
        }
        public static bool LIMIT_REPAIRINTERVIEWCONTION_QUERY
        {
            get { return GetValue(OperatorLimit.LIMIT_REPAIRINTERVIEWCONTION_QUERY); }
        }
        public static bool LIMIT_INSURANCEEXPIRE_QUERY
        {
            get { return GetValue(OperatorLimit.LIMIT_INSURANCEEXPIRE_QUERY); }
        }
        public static bool LIMIT_YEARCHECKALERT_QUERY
        {
            get { return GetValue(OperatorLimit.LIMIT_YEARCHECKALERT_QUERY); }
        }
        public static bool LIMIT_REPAIRCOST_ANSI
        {
            get { return GetValue(OperatorLimit.LIMIT_REPAIRCOST_ANSI); }
        }
        public static bool LIMIT_REPAIROPERATORTYPE_QUERY
        {
            get { return GetValue(OperatorLimit.LIMIT_REPAIROPERATORTYPE_QUERY); }
        }
        public static bool LIMIT_OUTSERVICECAR_QUERY
        {
            get { return GetValue(OperatorLimit.LIMIT_OUTSERVICECAR_QUERY); }
        }
        public static bool LIMIT_REPAIRJDCARTIMES_QUERY
        {
            get { return GetValue(OperatorLimit.LIMIT_REPAIRJDCARTIMES_QUERY); }
        }
        /// <summary>
        /// This is the last property in the file, and it keeps the CAREEPAIRCONTDION spelling on
        /// both sides. Like every property above, it reads GetValue afresh on each access and
        /// stores nothing.
        /// </summary>
        public static bool LIMIT_CAREEPAIRCONTDION_QUERY
        {
            get { return GetValue(OperatorLimit.LIMIT_CAREEPAIRCONTDION_QUERY); }
        }
    }
}
