/*
 * Exposes many OperatorLimit entries as static read-only bool properties on the partial Limit
 * class, each answering with whatever GetValue returns for its one entry. Every getter passes
 * exactly one OperatorLimit member to GetValue, and that member is always the one whose name
 * matches the property. No property stores, combines or caches a result, so each read is a fresh
 * GetValue call. No operator, session or other argument is passed, so any per-caller difference in
 * the answer has to come from inside GetValue.
 */
using CarpaServer.Common;
using System.Web;

namespace CarpaServer
{
    public static partial class Limit
    {
        /// <summary>
        /// Each getter follows this same shape: it is static and has no setter, so callers can only
        /// read it. A read calls GetValue(OperatorLimit.X), where X is spelled exactly as the
        /// property name. Adding a property means adding or reusing an OperatorLimit member with
        /// the same spelling. Passing a different member here would compile but silently return the
        /// answer for that other entry, because nothing else in the class checks that the two names
        /// match.
        /// </summary>
        public static bool LIMIT_SALEINFO_DAYFX
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_SALEINFO_DAYFX);
            }
        }
        /// <summary>
        /// This is kept separate from LIMIT_SALEINFO_DAYFX. The two getters pass different
        /// OperatorLimit members and neither reads the other, so one can be true while the other is
        /// false.
        /// </summary>
        public static bool LIMIT_SALEINFO_MONTHFX
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_SALEINFO_MONTHFX);
            }
        }
        /// <summary>
        /// This reads a single entry, like its neighbours. No getter in this class groups it with
        /// the LIMIT_BTYPE_* or employee entries.
        /// </summary>
        public static bool LIMIT_BTYPE_BUY_SORT
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_BTYPE_BUY_SORT);
            }
        }
        /// <summary>
        /// This entry is unrelated to the LIMIT_QP_EMPLOYEE_GROUP properties further down. Each
        /// passes its own distinct OperatorLimit member to GetValue.
        /// </summary>
        public static bool LIMIT_EMPLOYEE_SALE_REVIEW
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_EMPLOYEE_SALE_REVIEW);
            }
        }
        /// <summary>
        /// This is the first of four LIMIT_MOVEDATA_QP_* getters: REPAIRAUTOTYPE, REPAIRAUTOINFO,
        /// REPAIRITEMS and REPAIRSETMEAL. Each asks GetValue about one member only. Checking all
        /// four requires reading all four properties, which costs four separate GetValue calls.
        /// </summary>
        public static bool LIMIT_MOVEDATA_QP_REPAIRAUTOTYPE
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_MOVEDATA_QP_REPAIRAUTOTYPE);
            }
        }
        public static bool LIMIT_MOVEDATA_QP_REPAIRAUTOINFO
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_MOVEDATA_QP_REPAIRAUTOINFO);
            }
        }
        public static bool LIMIT_MOVEDATA_QP_REPAIRITEMS
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_MOVEDATA_QP_REPAIRITEMS);
            }
        }
        /// <summary>
        /// The suffix here is REPAIRSETMEAL, while the later block uses LIMIT_QP_REPAIRMEAL_*.
        /// These are different OperatorLimit members, and this file does not link them.
        /// </summary>
        public static bool LIMIT_MOVEDATA_QP_REPAIRSETMEAL
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_MOVEDATA_QP_REPAIRSETMEAL);
            }
        }
        /// <summary>
        /// This bill entry is independent of LIMIT_QP_CENTCHANGE_VCHPASS and
        /// LIMIT_QP_CENTCHANGE_LOAD, which appear later. All three pass different members, so none
        /// of them is derived from another here.
        /// </summary>
        public static bool LIMIT_QP_CENTCHANGE_BILL
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_QP_CENTCHANGE_BILL);
            }
        }
        /// <summary>
        /// This entry is separate from LIMIT_QP_VIPCZ_LOAD, which appears further down. Reading one
        /// does not read or alter the other.
        /// </summary>
        public static bool LIMIT_QP_VIPCZ_SEARCH
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_QP_VIPCZ_SEARCH);
            }
        }
        public static bool LIMIT_QP_JFDHCX
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_QP_JFDHCX);
            }
        }
        /// <summary>
        /// The PRICEQUERY and PRICERESPONSE entries are spread across this class. The base bill
        /// entries are here, the _QUERY variants follow, and the _DELETE variants come later. Each
        /// is its own member, so a base bill entry being true says nothing about its _QUERY or
        /// _DELETE entry.
        /// </summary>
        public static bool LIMIT_PRICEQUERY_BILL
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_PRICEQUERY_BILL);
            }
        }
        public static bool LIMIT_PRICERESPONSE_BILL
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_PRICERESPONSE_BILL);
            }
        }
        public static bool LIMIT_PRICEQUERY_BILL_QUERY
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_PRICEQUERY_BILL_QUERY);
            }
        }
        /// <summary>
        /// This is the response-side counterpart of the getter above. It is a separate member, and
        /// the two are never combined in this file.
        /// </summary>
        public static bool LIMIT_PRICERESPONSE_BILL_QUERY
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_PRICERESPONSE_BILL_QUERY);
            }
        }
        /// <summary>
        /// This starts three insurance query getters: items, ptype and bill. Each reads only its
        /// own entry. The insurance VCHTYPE, VCHPASS and LOAD entries are further apart in the file
        /// and are read on their own as well.
        /// </summary>
        public static bool LIMIT_INSURANCEITEMS_BILL_QUERY
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_INSURANCEITEMS_BILL_QUERY);
            }
        }
        public static bool LIMIT_INSURANCEPTYPE_BILL_QUERY
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_INSURANCEPTYPE_BILL_QUERY);
            }
        }
        public static bool LIMIT_INSURANCE_BILL_QUERY
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_INSURANCE_BILL_QUERY);
            }
        }
        /// <summary>
        /// This belongs with LIMIT_INSURANCEBILL_VCHPASS and LIMIT_INSURANCEBILL_LOAD, which appear
        /// further down. Although they share a prefix, none of the three getters consults the
        /// others.
        /// </summary>
        public static bool LIMIT_INSURANCEBILL_VCHTYPE
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_INSURANCEBILL_VCHTYPE);
            }
        }
        /// <summary>
        /// The base LIMIT_COMMON_EXPANDCOM_COM and _EXP entries are here. Their ADDNEW, EDIT,
        /// DELETE and PRINT variants are much further down. Each of those is a distinct member that
        /// GetValue answers independently of the base entry.
        /// </summary>
        public static bool LIMIT_COMMON_EXPANDCOM_COM
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_COMMON_EXPANDCOM_COM);
            }
        }
        public static bool LIMIT_COMMON_EXPANDCOM_EXP
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_COMMON_EXPANDCOM_EXP);
            }
        }
        /// <summary>
        /// This DELETE entry is read separately from the LIMIT_PRICERESPONSE_BILL and
        /// LIMIT_PRICERESPONSE_BILL_QUERY getters. A caller that needs several of these must check
        /// each one.
        /// </summary>
        public static bool LIMIT_PRICERESPONSE_BILL_DELETE
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_PRICERESPONSE_BILL_DELETE);
            }
        }
        public static bool LIMIT_PRICEQUERY_BILL_DELETE
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_PRICEQUERY_BILL_DELETE);
            }
        }
        /// <summary>
        /// VCHPASS and LOAD come in pairs across this class, here for insurance bills and later for
        /// first repair, centchange, material and other bills. In every pair, the two getters pass
        /// two different members and are evaluated separately.
        /// </summary>
        public static bool LIMIT_INSURANCEBILL_VCHPASS
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_INSURANCEBILL_VCHPASS);
            }
        }
        public static bool LIMIT_INSURANCEBILL_LOAD
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_INSURANCEBILL_LOAD);
            }
        }
        /// <summary>
        /// This is another VCHPASS and LOAD pair, and the two entries do not depend on each other
        /// in this file.
        /// </summary>
        public static bool LIMIT_QP_FIRSTREPAIR_VCHPASS
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_QP_FIRSTREPAIR_VCHPASS);
            }
        }
        public static bool LIMIT_QP_FIRSTREPAIR_LOAD
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_QP_FIRSTREPAIR_LOAD);
            }
        }
        /// <summary>
        /// The car wash, VIPCZ and VIPCC LOAD entries are three separate members. Each getter
        /// triggers its own GetValue call.
        /// </summary>
        public static bool LIMIT_QP_CARWASH_LOAD
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_QP_CARWASH_LOAD);
            }
        }
        public static bool LIMIT_QP_VIPCZ_LOAD
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_QP_VIPCZ_LOAD);
            }
        }
        public static bool LIMIT_QP_VIPCC_LOAD
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_QP_VIPCC_LOAD);
            }
        }
        /// <summary>
        /// This reads one finance auditing entry with no link to any VCHPASS getter.
        /// </summary>
        public static bool LIMIT_QP_FINANCE_AUDITING
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_QP_FINANCE_AUDITING);
            }
        }
        /// <summary>
        /// These are three separate VIP card edit entries: card, password and state. A true value
        /// for LIMIT_QP_VIPCARD_EDIT does not make the other two true here, because each getter
        /// asks GetValue only about its own member.
        /// </summary>
        public static bool LIMIT_QP_VIPCARD_EDIT
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_QP_VIPCARD_EDIT);
            }
        }
        public static bool LIMIT_QP_VIPCARDPASSWORD_EDIT
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_QP_VIPCARDPASSWORD_EDIT);
            }
        }
        public static bool LIMIT_QP_VIPCARDSTATE_EDIT
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_QP_VIPCARDSTATE_EDIT);
            }
        }
        /// <summary>
        /// This is the centchange VCHPASS and LOAD pair, which is independent of
        /// LIMIT_QP_CENTCHANGE_BILL above.
        /// </summary>
        public static bool LIMIT_QP_CENTCHANGE_VCHPASS
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_QP_CENTCHANGE_VCHPASS);
            }
        }
        public static bool LIMIT_QP_CENTCHANGE_LOAD
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_QP_CENTCHANGE_LOAD);
            }
        }
        /// <summary>
        /// This starts a five-member block: ADDNEW, EDIT, ADDSORT, DELETE and PRINT. The same
        /// layout repeats for REPAIRAUTOINFO, REPAIRAUTOTYPE and REPAIRMEAL, so keep new entries in
        /// the same order. Each getter still reads only its own entry.
        /// </summary>
        public static bool LIMIT_QP_REPAIRITEMS_ADDNEW
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_QP_REPAIRITEMS_ADDNEW);
            }
        }
        public static bool LIMIT_QP_REPAIRITEMS_EDIT
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_QP_REPAIRITEMS_EDIT);
            }
        }
        public static bool LIMIT_QP_REPAIRITEMS_ADDSORT
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_QP_REPAIRITEMS_ADDSORT);
            }
        }
        public static bool LIMIT_QP_REPAIRITEMS_DELETE
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_QP_REPAIRITEMS_DELETE);
            }
        }
        public static bool LIMIT_QP_REPAIRITEMS_PRINT
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_QP_REPAIRITEMS_PRINT);
            }
        }
        /// <summary>
        /// These REPAIRAUTOINFO getters are distinct from LIMIT_MOVEDATA_QP_REPAIRAUTOINFO above.
        /// The OperatorLimit members differ, so the answers are obtained separately.
        /// </summary>
        public static bool LIMIT_QP_REPAIRAUTOINFO_ADDNEW
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_QP_REPAIRAUTOINFO_ADDNEW);
            }
        }
        public static bool LIMIT_QP_REPAIRAUTOINFO_EDIT
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_QP_REPAIRAUTOINFO_EDIT);
            }
        }
        public static bool LIMIT_QP_REPAIRAUTOINFO_ADDSORT
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_QP_REPAIRAUTOINFO_ADDSORT);
            }
        }
        public static bool LIMIT_QP_REPAIRAUTOINFO_DELETE
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_QP_REPAIRAUTOINFO_DELETE);
            }
        }
        public static bool LIMIT_QP_REPAIRAUTOINFO_PRINT
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_QP_REPAIRAUTOINFO_PRINT);
            }
        }
        /// <summary>
        /// This repeats the five-member block layout for REPAIRAUTOTYPE, again with one GetValue
        /// call per property.
        /// </summary>
        public static bool LIMIT_QP_REPAIRAUTOTYPE_ADDNEW
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_QP_REPAIRAUTOTYPE_ADDNEW);
            }
        }
        public static bool LIMIT_QP_REPAIRAUTOTYPE_EDIT
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_QP_REPAIRAUTOTYPE_EDIT);
            }
        }
        public static bool LIMIT_QP_REPAIRAUTOTYPE_ADDSORT
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_QP_REPAIRAUTOTYPE_ADDSORT);
            }
        }
        public static bool LIMIT_QP_REPAIRAUTOTYPE_DELETE
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_QP_REPAIRAUTOTYPE_DELETE);
            }
        }
        public static bool LIMIT_QP_REPAIRAUTOTYPE_PRINT
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_QP_REPAIRAUTOTYPE_PRINT);
            }
        }
        /// <summary>
        /// The REPAIRMEAL five-member block ends the ADDNEW/EDIT/ADDSORT/DELETE/PRINT run.
        /// </summary>
        public static bool LIMIT_QP_REPAIRMEAL_ADDNEW
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_QP_REPAIRMEAL_ADDNEW);
            }
        }
        public static bool LIMIT_QP_REPAIRMEAL_EDIT
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_QP_REPAIRMEAL_EDIT);
            }
        }
        public static bool LIMIT_QP_REPAIRMEAL_ADDSORT
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_QP_REPAIRMEAL_ADDSORT);
            }
        }
        public static bool LIMIT_QP_REPAIRMEAL_DELETE
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_QP_REPAIRMEAL_DELETE);
            }
        }
        public static bool LIMIT_QP_REPAIRMEAL_PRINT
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_QP_REPAIRMEAL_PRINT);
            }
        }
        /// <summary>
        /// From here the blocks have four members: ADDNEW, EDIT, DELETE and PRINT.
        /// CHARGINGSTANDARDS, OPERATIONSORT and REPAIRMODE have no ADDSORT getter in this class.
        /// </summary>
        public static bool LIMIT_QP_CHARGINGSTANDARDS_ADDNEW
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_QP_CHARGINGSTANDARDS_ADDNEW);
            }
        }
        public static bool LIMIT_QP_CHARGINGSTANDARDS_EDIT
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_QP_CHARGINGSTANDARDS_EDIT);
            }
        }
        public static bool LIMIT_QP_CHARGINGSTANDARDS_DELETE
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_QP_CHARGINGSTANDARDS_DELETE);
            }
        }
        public static bool LIMIT_QP_CHARGINGSTANDARDS_PRINT
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_QP_CHARGINGSTANDARDS_PRINT);
            }
        }
        /// <summary>
        /// This is the operation sort block of four independent entries.
        /// </summary>
        public static bool LIMIT_QP_OPERATIONSORT_ADDNEW
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_QP_OPERATIONSORT_ADDNEW);
            }
        }
        public static bool LIMIT_QP_OPERATIONSORT_EDIT
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_QP_OPERATIONSORT_EDIT);
            }
        }
        public static bool LIMIT_QP_OPERATIONSORT_DELETE
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_QP_OPERATIONSORT_DELETE);
            }
        }
        public static bool LIMIT_QP_OPERATIONSORT_PRINT
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_QP_OPERATIONSORT_PRINT);
            }
        }
        /// <summary>
        /// This is the repair mode block of four independent entries.
        /// </summary>
        public static bool LIMIT_QP_REPAIRMODE_ADDNEW
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_QP_REPAIRMODE_ADDNEW);
            }
        }
        public static bool LIMIT_QP_REPAIRMODE_EDIT
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_QP_REPAIRMODE_EDIT);
            }
        }
        public static bool LIMIT_QP_REPAIRMODE_DELETE
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_QP_REPAIRMODE_DELETE);
            }
        }
        public static bool LIMIT_QP_REPAIRMODE_PRINT
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_QP_REPAIRMODE_PRINT);
            }
        }
        /// <summary>
        /// These are the ADDNEW, EDIT, DELETE and PRINT variants of LIMIT_COMMON_EXPANDCOM_COM.
        /// They are separate members from the base COM entry above and are not derived from it.
        /// </summary>
        public static bool LIMIT_COMMON_EXPANDCOM_COM_ADDNEW
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_COMMON_EXPANDCOM_COM_ADDNEW);
            }
        }
        public static bool LIMIT_COMMON_EXPANDCOM_COM_EDIT
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_COMMON_EXPANDCOM_COM_EDIT);
            }
        }
        public static bool LIMIT_COMMON_EXPANDCOM_COM_DELETE
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_COMMON_EXPANDCOM_COM_DELETE);
            }
        }
        public static bool LIMIT_COMMON_EXPANDCOM_COM_PRINT
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_COMMON_EXPANDCOM_COM_PRINT);
            }
        }
        /// <summary>
        /// This is the matching EXP set of four. Each getter reads only its own member.
        /// </summary>
        public static bool LIMIT_COMMON_EXPANDCOM_EXP_ADDNEW
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_COMMON_EXPANDCOM_EXP_ADDNEW);
            }
        }
        public static bool LIMIT_COMMON_EXPANDCOM_EXP_EDIT
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_COMMON_EXPANDCOM_EXP_EDIT);
            }
        }
        public static bool LIMIT_COMMON_EXPANDCOM_EXP_DELETE
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_COMMON_EXPANDCOM_EXP_DELETE);
            }
        }
        public static bool LIMIT_COMMON_EXPANDCOM_EXP_PRINT
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_COMMON_EXPANDCOM_EXP_PRINT);
            }
        }
        /// <summary>
        /// This base group entry sits directly before its four variants. None of those variants
        /// reads it, so the base and each variant can disagree.
        /// </summary>
        public static bool LIMIT_QP_EMPLOYEE_GROUP
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_QP_EMPLOYEE_GROUP);
            }
        }
        public static bool LIMIT_QP_EMPLOYEE_GROUP_ADDNEW
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_QP_EMPLOYEE_GROUP_ADDNEW);
            }
        }
        public static bool LIMIT_QP_EMPLOYEE_GROUP_EDIT
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_QP_EMPLOYEE_GROUP_EDIT);
            }
        }
        public static bool LIMIT_QP_EMPLOYEE_GROUP_DELETE
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_QP_EMPLOYEE_GROUP_DELETE);
            }
        }
        public static bool LIMIT_QP_EMPLOYEE_GROUP_PRINT
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_QP_EMPLOYEE_GROUP_PRINT);
            }
        }
        /// <summary>
        /// This is the auto type block of four: ADDNEW, EDIT, DELETE and PRINT.
        /// </summary>
        public static bool LIMIT_QP_AUTOTYPE_ADDNEW
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_QP_AUTOTYPE_ADDNEW);
            }
        }
        public static bool LIMIT_QP_AUTOTYPE_EDIT
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_QP_AUTOTYPE_EDIT);
            }
        }
        public static bool LIMIT_QP_AUTOTYPE_DELETE
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_QP_AUTOTYPE_DELETE);
            }
        }
        public static bool LIMIT_QP_AUTOTYPE_PRINT
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_QP_AUTOTYPE_PRINT);
            }
        }
        /// <summary>
        /// Cargo space set has only EDIT and PRINT getters here, with no ADDNEW or DELETE.
        /// </summary>
        public static bool LIMIT_QP_CARGOSPACESET_EDIT
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_QP_CARGOSPACESET_EDIT);
            }
        }
        public static bool LIMIT_QP_CARGOSPACESET_PRINT
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_QP_CARGOSPACESET_PRINT);
            }
        }
        /// <summary>
        /// This begins a run of single standalone entries with no suffix variants. Each is one
        /// GetValue call on one member.
        /// </summary>
        public static bool LIMIT_QP_COSPRICE_VIEW
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_QP_COSPRICE_VIEW);
            }
        }
        public static bool LIMIT_QP_PTYPEDETAIL
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_QP_PTYPEDETAIL);
            }
        }
        public static bool LIMIT_QP_STOCKDISTRIBUTING
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_QP_STOCKDISTRIBUTING);
            }
        }
        public static bool LIMIT_QP_EXPORTBILLDETAIL
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_QP_EXPORTBILLDETAIL);
            }
        }
        /// <summary>
        /// These historical quote, sale order, sale and buy order entries are four separate
        /// members. LIMIT_QP_HISBUYORDER is listed apart from them after the virtual stock entry.
        /// </summary>
        public static bool LIMIT_QP_HISQUOTEPRICE
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_QP_HISQUOTEPRICE);
            }
        }
        public static bool LIMIT_QP_HISSALEORDER
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_QP_HISSALEORDER);
            }
        }
        public static bool LIMIT_QP_HISSALECIRCS
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_QP_HISSALECIRCS);
            }
        }
        public static bool LIMIT_QP_VIRTUALSTOCK_ASKPRICE
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_QP_VIRTUALSTOCK_ASKPRICE);
            }
        }
        public static bool LIMIT_QP_HISBUYORDER
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_QP_HISBUYORDER);
            }
        }
        public static bool LIMIT_QP_BARCODEPRINT
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_QP_BARCODEPRINT);
            }
        }
        /// <summary>
        /// This is a standalone entry. Its name is spelled BUYPRICEANALSIS, matching the
        /// OperatorLimit member it passes.
        /// </summary>
        public static bool LIMIT_QP_BUYPRICEANALSIS
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_QP_BUYPRICEANALSIS);
            }
        }
        public static bool LIMIT_QP_PRICEADJUST
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_QP_PRICEADJUST);
            }
        }
        public static bool LIMIT_QP_TRYBALANCE
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_QP_TRYBALANCE);
            }
        }
        public static bool LIMIT_QP_PRICEQUOTIETY_EDIT
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_QP_PRICEQUOTIETY_EDIT);
            }
        }
        /// <summary>
        /// This starts the reception, balance, dispatch, material, backing out, succor,
        /// three-packets and talkback entries. Several of these have matching VCHPASS or LOAD
        /// getters further down, and those are separate members.
        /// </summary>
        public static bool LIMIT_QP_RECEPTIONREG
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_QP_RECEPTIONREG);
            }
        }
        public static bool LIMIT_QP_REPAIRBALANCEBILL
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_QP_REPAIRBALANCEBILL);
            }
        }
        public static bool LIMIT_QP_ATTEMPER
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_QP_ATTEMPER);
            }
        }
        public static bool LIMIT_MATERIALOUTSTOCK
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_MATERIALOUTSTOCK);
            }
        }
        public static bool LIMIT_MATERIALBACKSTOCK
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_MATERIALBACKSTOCK);
            }
        }
        public static bool LIMIT_BACKINGOUTBILL
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_BACKINGOUTBILL);
            }
        }
        public static bool LIMIT_QP_SUCCORBILL
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_QP_SUCCORBILL);
            }
        }
        public static bool LIMIT_QP_THREEPACKETSBILL
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_QP_THREEPACKETSBILL);
            }
        }
        public static bool LIMIT_QP_REPAIRTALKBACK
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_QP_REPAIRTALKBACK);
            }
        }
        /// <summary>
        /// This starts the VCHPASS and LOAD entries for the bills listed above. A base entry above
        /// being true does not make its VCHPASS or LOAD getter true, because each passes a
        /// different member.
        /// </summary>
        public static bool LIMIT_QP_RECEPTIONREG_VCHPASS
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_QP_RECEPTIONREG_VCHPASS);
            }
        }
        public static bool LIMIT_MATERIALOUTSTOCK_VCHPASS
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_MATERIALOUTSTOCK_VCHPASS);
            }
        }
        public static bool LIMIT_MATERIALOUTSTOCK_LOAD
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_MATERIALOUTSTOCK_LOAD);
            }
        }
        public static bool LIMIT_MATERIALBACKSTOCK_VCHPASS
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_MATERIALBACKSTOCK_VCHPASS);
            }
        }
        public static bool LIMIT_MATERIALBACKSTOCK_LOAD
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_MATERIALBACKSTOCK_LOAD);
            }
        }
        public static bool LIMIT_BACKINGOUTBILL_VCHPASS
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_BACKINGOUTBILL_VCHPASS);
            }
        }
        public static bool LIMIT_QP_SUCCORBILL_VCHPASS
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_QP_SUCCORBILL_VCHPASS);
            }
        }
        public static bool LIMIT_QP_THREEPACKETSBILL_VCHPASS
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_QP_THREEPACKETSBILL_VCHPASS);
            }
        }
        /// <summary>
        /// LIMIT_QP_THREEPACKETSBILL has both VCHPASS and LOAD getters. Some other bills, such as
        /// reception, backing out and succor, have only a VCHPASS getter here.
        /// </summary>
        public static bool LIMIT_QP_THREEPACKETSBILL_LOAD
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_QP_THREEPACKETSBILL_LOAD);
            }
        }
        /// <summary>
        /// This starts a long run of _QUERY entries. These are distinct from the bill entries of
        /// similar name above, for example LIMIT_BACKINGOUT_QUERY versus LIMIT_BACKINGOUTBILL. The
        /// spelling here is RECEPATION, matching its member.
        /// </summary>
        public static bool LIMIT_RECEPATION_QUERY
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_RECEPATION_QUERY);
            }
        }
        public static bool LIMIT_BACKINGOUT_QUERY
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_BACKINGOUT_QUERY);
            }
        }
        public static bool LIMIT_REPAIROPERATION_QUERY
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_REPAIROPERATION_QUERY);
            }
        }
        public static bool LIMIT_STOPITEMS_QUERY
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_STOPITEMS_QUERY);
            }
        }
        public static bool LIMIT_EXPIRENOCOMPLETE_QUERY
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_EXPIRENOCOMPLETE_QUERY);
            }
        }
        public static bool LIMIT_PICKINGBILL_QUERY
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_PICKINGBILL_QUERY);
            }
        }
        public static bool LIMIT_PTYPEPICKINGBILL_QUERY
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_PTYPEPICKINGBILL_QUERY);
            }
        }
        public static bool LIMIT_BALANCEBILL_QUERY
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_BALANCEBILL_QUERY);
            }
        }
        public static bool LIMIT_SUCCORBILL_QUERY
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_SUCCORBILL_QUERY);
            }
        }
        public static bool LIMIT_THREEPACKETS_QUERY
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_THREEPACKETS_QUERY);
            }
        }
        public static bool LIMIT_PACKETSITEMS_QUERY
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_PACKETSITEMS_QUERY);
            }
        }
        public static bool LIMIT_PACKETSPTYPE_QUERY
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_PACKETSPTYPE_QUERY);
            }
        }
        public static bool LIMIT_REPAIRTALKBACKAWOKE_QUERY
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_REPAIRTALKBACKAWOKE_QUERY);
            }
        }
        public static bool LIMIT_REPAIRINTERVIEWCONTION_QUERY
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_REPAIRINTERVIEWCONTION_QUERY);
            }
        }
        public static bool LIMIT_INSURANCEEXPIRE_QUERY
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_INSURANCEEXPIRE_QUERY);
            }
        }
        public static bool LIMIT_YEARCHECKALERT_QUERY
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_YEARCHECKALERT_QUERY);
            }
        }
        /// <summary>
        /// This entry ends in _ANSI rather than _QUERY but follows the same one-member pattern.
        /// </summary>
        public static bool LIMIT_REPAIRCOST_ANSI
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_REPAIRCOST_ANSI);
            }
        }
        public static bool LIMIT_REPAIROPERATORTYPE_QUERY
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_REPAIROPERATORTYPE_QUERY);
            }
        }
        public static bool LIMIT_OUTSERVICECAR_QUERY
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_OUTSERVICECAR_QUERY);
            }
        }
        public static bool LIMIT_REPAIRJDCARTIMES_QUERY
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_REPAIRJDCARTIMES_QUERY);
            }
        }
        /// <summary>
        /// The name is used as spelled, CAREEPAIRCONTDION, because the getter must pass the member
        /// of exactly that name.
        /// </summary>
        public static bool LIMIT_CAREEPAIRCONTDION_QUERY
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_CAREEPAIRCONTDION_QUERY);
            }
        }
        public static bool LIMIT_QP_SALEANDREPAIRINPUTACTION_QUERY
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_QP_SALEANDREPAIRINPUTACTION_QUERY);
            }
        }
        public static bool LIMIT_REPAIRSALECOSTFX_QUERY
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_REPAIRSALECOSTFX_QUERY);
            }
        }
        /// <summary>
        /// This is the last of the _QUERY run. LIMIT_QP_TOOLINPUTSREPORT after it has no suffix.
        /// </summary>
        public static bool LIMIT_QPBINTEANSI_QUERY
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_QPBINTEANSI_QUERY);
            }
        }
        public static bool LIMIT_QP_TOOLINPUTSREPORT
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_QP_TOOLINPUTSREPORT);
            }
        }
        /// <summary>
        /// This starts the back type base entry followed by ADD and EDIT variants. The suffix here
        /// is ADD, not ADDNEW as in the blocks above, and it must match the OperatorLimit member
        /// exactly.
        /// </summary>
        public static bool LIMIT_BACKTYPE
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_BACKTYPE);
            }
        }
        public static bool LIMIT_BACKTYPE_ADD
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_BACKTYPE_ADD);
            }
        }
        /// <summary>
        /// This is the last getter in this part of the class. New entries appended after it should
        /// keep the same one-member GetValue pattern.
        /// </summary>
        public static bool LIMIT_BACKTYPE_EDIT
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_BACKTYPE_EDIT);
            }
        }
    }
}
