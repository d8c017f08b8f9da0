/*
 * Turns members of OperatorLimit into static, read-only bool properties of Limit, one property per
 * key, so callers can test a flag by name without handling the key themselves. Each getter passes
 * its key to GetValue and returns that result unchanged. Nothing is stored, so every read calls
 * GetValue again and sees whatever it returns at that moment. The getters share no state and need
 * no call order. None consults another flag, so a suffixed key such as an _EDIT one is never
 * narrowed by its family's bare key, and each property is spelled exactly like the key it reads.
 */
using CarpaServer.Common.Proxy;
using Galbenia.Windows.Common;

namespace CarpaClient
{
    public partial class Limit : IClientCacheConsumer
    {
        /// <summary>
        /// The first LIMIT_BALANCETYPE_BASE getter here reads only the delete key. Its print and
        /// export getters sit further down and read their own keys, so a true result from one of
        /// the three tells a caller nothing about the other two.
        /// </summary>
        public static bool LIMIT_BALANCETYPE_BASE_DELETE
        {
            // The body is a single expression with no try block, so any exception thrown by
            // GetValue reaches the caller of this property unchanged, as it does in every getter
            // in the class.
            get
            {
                return GetValue(OperatorLimit.LIMIT_BALANCETYPE_BASE_DELETE);
            }
        }

        /// <summary>
        /// The LIMIT_CASHFLOW_BASE getters for add, edit, add-sort and delete each make their own
        /// GetValue call. A caller that checks both LIMIT_CASHFLOW_BASE_ADDNEW and
        /// LIMIT_CASHFLOW_BASE_EDIT therefore triggers two separate lookups rather than one shared
        /// result.
        /// </summary>
        public static bool LIMIT_CASHFLOW_BASE_ADDNEW
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_CASHFLOW_BASE_ADDNEW);
            }
        }
        public static bool LIMIT_CASHFLOW_BASE_EDIT
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_CASHFLOW_BASE_EDIT);
            }
        }
        public static bool LIMIT_CASHFLOW_BASE_ADDSORT
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_CASHFLOW_BASE_ADDSORT);
            }
        }
        public static bool LIMIT_CASHFLOW_BASE_DELETE
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_CASHFLOW_BASE_DELETE);
            }
        }

        /// <summary>
        /// Each LIMIT_AUDITTEMPLATE_BASE getter reads only its own key. If GetValue returns true
        /// for the edit key and false for the delete key, LIMIT_AUDITTEMPLATE_BASE_EDIT reads true
        /// and LIMIT_AUDITTEMPLATE_BASE_DELETE reads false, and nothing in the class reconciles the
        /// two.
        /// </summary>
        public static bool LIMIT_AUDITTEMPLATE_BASE_ADDNEW
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_AUDITTEMPLATE_BASE_ADDNEW);
            }
        }
        public static bool LIMIT_AUDITTEMPLATE_BASE_EDIT
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_AUDITTEMPLATE_BASE_EDIT);
            }
        }
        public static bool LIMIT_AUDITTEMPLATE_BASE_DELETE
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_AUDITTEMPLATE_BASE_DELETE);
            }
        }

        /// <summary>
        /// For LIMIT_ACCOUNT_BASE, add-new and add-sort are distinct keys. A true
        /// LIMIT_ACCOUNT_BASE_ADDNEW does not make LIMIT_ACCOUNT_BASE_ADDSORT true; each one
        /// reflects only its own GetValue result.
        /// </summary>
        public static bool LIMIT_ACCOUNT_BASE_ADDNEW
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_ACCOUNT_BASE_ADDNEW);
            }
        }
        public static bool LIMIT_ACCOUNT_BASE_EDIT
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_ACCOUNT_BASE_EDIT);
            }
        }
        public static bool LIMIT_ACCOUNT_BASE_ADDSORT
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_ACCOUNT_BASE_ADDSORT);
            }
        }
        public static bool LIMIT_ACCOUNT_BASE_DELETE
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_ACCOUNT_BASE_DELETE);
            }
        }

        /// <summary>
        /// The bare LIMIT_DEPOSITORY_BASE flag is followed by its add, add-sort, edit, stop,
        /// delete, print and export keys. None of those getters reads the bare flag. If GetValue
        /// returns false for LIMIT_DEPOSITORY_BASE and true for LIMIT_DEPOSITORY_BASE_ADDNEW, the
        /// add-new property still returns true, so a caller that wants the bare flag to gate the
        /// rest must test both, as in LIMIT_DEPOSITORY_BASE &amp;&amp;
        /// LIMIT_DEPOSITORY_BASE_ADDNEW.
        /// </summary>
        public static bool LIMIT_DEPOSITORY_BASE
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_DEPOSITORY_BASE);
            }
        }
        public static bool LIMIT_DEPOSITORY_BASE_ADDNEW
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_DEPOSITORY_BASE_ADDNEW);
            }
        }
        public static bool LIMIT_DEPOSITORY_BASE_ADDSORT
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_DEPOSITORY_BASE_ADDSORT);
            }
        }
        public static bool LIMIT_DEPOSITORY_BASE_EDIT
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_DEPOSITORY_BASE_EDIT);
            }
        }
        /// <summary>
        /// The stop key is separate from the edit and delete keys. A caller offering a stop action
        /// reads this property alone and gets nothing implied by the neighbouring depository
        /// getters.
        /// </summary>
        public static bool LIMIT_DEPOSITORY_BASE_STOP
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_DEPOSITORY_BASE_STOP);
            }
        }
        public static bool LIMIT_DEPOSITORY_BASE_DELETE
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_DEPOSITORY_BASE_DELETE);
            }
        }
        /// <summary>
        /// The depository print and export getters use two keys, so enabling both actions costs two
        /// reads and two GetValue calls.
        /// </summary>
        public static bool LIMIT_DEPOSITORY_BASE_PRINT
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_DEPOSITORY_BASE_PRINT);
            }
        }
        public static bool LIMIT_DEPOSITORY_BASE_EXPORT
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_DEPOSITORY_BASE_EXPORT);
            }
        }

        /// <summary>
        /// The voucher base family here has only print and export getters. Note that
        /// LIMIT_VOUCHER_BASE_EXPORT is a different key from LIMIT_VOUCH_SEARCH_VOUCHEREXPORT
        /// further down, and the two can return different values.
        /// </summary>
        public static bool LIMIT_VOUCHER_BASE_PRINT
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_VOUCHER_BASE_PRINT);
            }
        }
        public static bool LIMIT_VOUCHER_BASE_EXPORT
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_VOUCHER_BASE_EXPORT);
            }
        }

        /// <summary>
        /// LIMIT_CURRENCY_BASE has only its print and export pair here. Each getter reads its own
        /// key and does not depend on the other.
        /// </summary>
        public static bool LIMIT_CURRENCY_BASE_PRINT
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_CURRENCY_BASE_PRINT);
            }
        }
        public static bool LIMIT_CURRENCY_BASE_EXPORT
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_CURRENCY_BASE_EXPORT);
            }
        }

        /// <summary>
        /// These print and export getters complete the LIMIT_BALANCETYPE_BASE keys begun with the
        /// delete getter at the top. Declaration order has no run-time effect, so placing these far
        /// from it changes nothing a caller sees.
        /// </summary>
        public static bool LIMIT_BALANCETYPE_BASE_PRINT
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_BALANCETYPE_BASE_PRINT);
            }
        }
        public static bool LIMIT_BALANCETYPE_BASE_EXPORT
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_BALANCETYPE_BASE_EXPORT);
            }
        }

        /// <summary>
        /// The LIMIT_CASHFLOW_BASE print and export keys join the four cash-flow getters near the
        /// top. Like them, each makes its own GetValue call.
        /// </summary>
        public static bool LIMIT_CASHFLOW_BASE_PRINT
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_CASHFLOW_BASE_PRINT);
            }
        }
        public static bool LIMIT_CASHFLOW_BASE_EXPORT
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_CASHFLOW_BASE_EXPORT);
            }
        }
      

        /// <summary>
        /// LIMIT_PTYPE_UNIT is a bare flag followed by its add, edit, delete, print and export
        /// keys. As elsewhere, the suffixed getters do not consult the bare one, so each of the six
        /// can be true or false on its own.
        /// </summary>
        public static bool LIMIT_PTYPE_UNIT
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_PTYPE_UNIT);
            }
        }
        public static bool LIMIT_PTYPE_UNIT_ADDNEW
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_PTYPE_UNIT_ADDNEW);
            }
        }
        public static bool LIMIT_PTYPE_UNIT_EDIT
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_PTYPE_UNIT_EDIT);
            }
        }
        public static bool LIMIT_PTYPE_UNIT_DELETE
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_PTYPE_UNIT_DELETE);
            }
        }
        /// <summary>
        /// The unit print and export keys are read independently of LIMIT_PTYPE_UNIT itself. A
        /// false bare flag does not turn these false.
        /// </summary>
        public static bool LIMIT_PTYPE_UNIT_PRINT
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_PTYPE_UNIT_PRINT);
            }
        }
        public static bool LIMIT_PTYPE_UNIT_EXPORT
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_PTYPE_UNIT_EXPORT);
            }
        }
    

        /// <summary>
        /// LIMIT_SERIALSTOCK_SEARCH and its print and export variants are three separate keys. A
        /// caller that disables printing when searching is disallowed has to combine them itself.
        /// </summary>
        public static bool LIMIT_SERIALSTOCK_SEARCH
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_SERIALSTOCK_SEARCH);
            }
        }

        public static bool LIMIT_SERIALSTOCK_SEARCH_PRINT
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_SERIALSTOCK_SEARCH_PRINT);
            }
        }
        public static bool LIMIT_SERIALSTOCK_SEARCH_EXPORT
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_SERIALSTOCK_SEARCH_EXPORT);
            }
        }

        /// <summary>
        /// The LIMIT_DEPOSITORY_DISTRIBUTING_SEARCH family is interleaved with
        /// LIMIT_STOCKBATCH_QUERY. The bare distributing key comes first, then the stock-batch bare
        /// key, then the distributing print and export keys, then the stock-batch ones. Only the
        /// names tie each pair together, not their position.
        /// </summary>
        public static bool LIMIT_DEPOSITORY_DISTRIBUTING_SEARCH
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_DEPOSITORY_DISTRIBUTING_SEARCH);
            }
        }

        /// <summary>
        /// LIMIT_STOCKBATCH_QUERY stands apart from its own print and export getters further down.
        /// Moving any of these declarations does not change behaviour.
        /// </summary>
        public static bool LIMIT_STOCKBATCH_QUERY
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_STOCKBATCH_QUERY);
            }
        }

        /// <summary>
        /// These getters read the distributing search's own print and export keys, not the bare
        /// LIMIT_DEPOSITORY_DISTRIBUTING_SEARCH key above.
        /// </summary>
        public static bool LIMIT_DEPOSITORY_DISTRIBUTING_SEARCH_PRINT
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_DEPOSITORY_DISTRIBUTING_SEARCH_PRINT);
            }
        }

        public static bool LIMIT_DEPOSITORY_DISTRIBUTING_SEARCH_EXPORT
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_DEPOSITORY_DISTRIBUTING_SEARCH_EXPORT);
            }
        }

        /// <summary>
        /// The stock-batch print and export keys are read separately from LIMIT_STOCKBATCH_QUERY,
        /// so either can be true while the query key is false.
        /// </summary>
        public static bool LIMIT_STOCKBATCH_QUERY_PRINT
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_STOCKBATCH_QUERY_PRINT);
            }
        }

        public static bool LIMIT_STOCKBATCH_QUERY_EXPORT
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_STOCKBATCH_QUERY_EXPORT);
            }
        }

        /// <summary>
        /// LIMIT_MULTICOLUMN_DESIGN comes with print, export, add, edit and delete keys, six
        /// getters in all. Each one is a fresh GetValue call, so a form that reads all six on load
        /// makes six lookups.
        /// </summary>
        public static bool LIMIT_MULTICOLUMN_DESIGN
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_MULTICOLUMN_DESIGN);
            }
        }

        public static bool LIMIT_MULTICOLUMN_DESIGN_PRINT
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_MULTICOLUMN_DESIGN_PRINT);
            }
        }

        public static bool LIMIT_MULTICOLUMN_DESIGN_EXPORT
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_MULTICOLUMN_DESIGN_EXPORT);
            }
        }

        public static bool LIMIT_MULTICOLUMN_DESIGN_ADDNEW
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_MULTICOLUMN_DESIGN_ADDNEW);
            }
        }

        public static bool LIMIT_MULTICOLUMN_DESIGN_EDIT
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_MULTICOLUMN_DESIGN_EDIT);
            }
        }

        public static bool LIMIT_MULTICOLUMN_DESIGN_DELETE
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_MULTICOLUMN_DESIGN_DELETE);
            }
        }
    
        /// <summary>
        /// LIMIT_SUBJECT_GATHER and its print and export keys follow the same bare-plus-pair shape.
        /// Here too, each reads only its own key.
        /// </summary>
        public static bool LIMIT_SUBJECT_GATHER
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_SUBJECT_GATHER);
            }
        }

        public static bool LIMIT_SUBJECT_GATHER_PRINT
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_SUBJECT_GATHER_PRINT);
            }
        }

        public static bool LIMIT_SUBJECT_GATHER_EXPORT
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_SUBJECT_GATHER_EXPORT);
            }
        }

        /// <summary>
        /// LIMIT_BARCODEM_RULE and LIMIT_BARCODEM_BILL share a prefix but are separate families. A
        /// false rule flag has no effect on the bill getters below, and the reverse holds as well.
        /// </summary>
        public static bool LIMIT_BARCODEM_RULE
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_BARCODEM_RULE);
            }
        }

        public static bool LIMIT_BARCODEM_RULE_PRINT
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_BARCODEM_RULE_PRINT);
            }
        }

        public static bool LIMIT_BARCODEM_RULE_EXPORT
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_BARCODEM_RULE_EXPORT);
            }
        }

        /// <summary>
        /// The LIMIT_BARCODEM_BILL getters each read their own key. LIMIT_BARCODEM_BILL_PRINT does
        /// not look at LIMIT_BARCODEM_RULE_PRINT.
        /// </summary>
        public static bool LIMIT_BARCODEM_BILL
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_BARCODEM_BILL);
            }
        }

        public static bool LIMIT_BARCODEM_BILL_PRINT
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_BARCODEM_BILL_PRINT);
            }
        }

        public static bool LIMIT_BARCODEM_BILL_EXPORT
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_BARCODEM_BILL_EXPORT);
            }
        }
      
        /// <summary>
        /// LIMIT_GOODSFREEITEM_QUERY and its print and export keys are separate from the
        /// LIMIT_FREEITEM_BUY_SEARCH and LIMIT_FREEITEM_SALE_SEARCH families further down, despite
        /// the similar names.
        /// </summary>
        public static bool LIMIT_GOODSFREEITEM_QUERY
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_GOODSFREEITEM_QUERY);
            }
        }

        public static bool LIMIT_GOODSFREEITEM_QUERY_PRINT
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_GOODSFREEITEM_QUERY_PRINT);
            }
        }

        public static bool LIMIT_GOODSFREEITEM_QUERY_EXPORT
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_GOODSFREEITEM_QUERY_EXPORT);
            }
        }

        /// <summary>
        /// The mixed-case name LIMIT_AllBILL_DISCOUNT is kept on both the property and the key. C#
        /// identifiers are case-sensitive, so an all-capitals spelling would name a different
        /// member.
        /// </summary>
        public static bool LIMIT_AllBILL_DISCOUNT
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_AllBILL_DISCOUNT);
            }
        }

        /// <summary>
        /// The LIMIT_VOUCH_SEARCH actions come in forward and reverse pairs such as CHECK and
        /// ANTICHECK, each with its own key. If GetValue returns true for LIMIT_VOUCH_SEARCH_CHECK
        /// and false for LIMIT_VOUCH_SEARCH_ANTICHECK, a caller may be able to do one and not undo
        /// it; the class does not tie the pair together.
        /// </summary>
        public static bool LIMIT_VOUCH_SEARCH_CHECK
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_VOUCH_SEARCH_CHECK);
            }
        }

        public static bool LIMIT_VOUCH_SEARCH_ANTICHECK
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_VOUCH_SEARCH_ANTICHECK);
            }
        }

        /// <summary>
        /// RECHECK and ANTIRECHECK are separate keys from CHECK and ANTICHECK above. Reading one
        /// pair does not tell a caller anything about the other.
        /// </summary>
        public static bool LIMIT_VOUCH_SEARCH_RECHECK
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_VOUCH_SEARCH_RECHECK);
            }
        }

        public static bool LIMIT_VOUCH_SEARCH_ANTIRECHECK
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_VOUCH_SEARCH_ANTIRECHECK);
            }
        }
        /// <summary>
        /// This property and its key both begin with LIIMIT_ rather than LIMIT_. A search for
        /// LIMIT_VOUCH_SEARCH_ will not find it, and renaming only one side would no longer
        /// compile.
        /// </summary>
        public static bool LIIMIT_VOUCH_SEARCH_WRITEOFF
        {
            get
            {
                return GetValue(OperatorLimit.LIIMIT_VOUCH_SEARCH_WRITEOFF);
            }
        }

        /// <summary>
        /// AUDIT and ANTIAUDIT, and INVALID and ANTIINVALID below, follow the same
        /// forward-and-reverse split, with four independent keys in all.
        /// </summary>
        public static bool LIMIT_VOUCH_SEARCH_AUDIT
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_VOUCH_SEARCH_AUDIT);
            }
        }

        public static bool LIMIT_VOUCH_SEARCH_ANTIAUDIT
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_VOUCH_SEARCH_ANTIAUDIT);
            }
        }

        public static bool LIMIT_VOUCH_SEARCH_INVALID
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_VOUCH_SEARCH_INVALID);
            }
        }

        public static bool LIMIT_VOUCH_SEARCH_ANTIINVALID
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_VOUCH_SEARCH_ANTIINVALID);
            }
        }
        /// <summary>
        /// LIMIT_VOUCH_SEARCH_MARKERROR is a single key with no reverse counterpart among these
        /// getters.
        /// </summary>
        public static bool LIMIT_VOUCH_SEARCH_MARKERROR
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_VOUCH_SEARCH_MARKERROR);
            }
        }

        /// <summary>
        /// LIMIT_VOUCH_SEARCH_SOURCEBILL reads its own key, separately from the other
        /// voucher-search actions around it.
        /// </summary>
        public static bool LIMIT_VOUCH_SEARCH_SOURCEBILL
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_VOUCH_SEARCH_SOURCEBILL);
            }
        }
        
        /// <summary>
        /// LIMIT_VOUCH_SEARCH_VOUCHEREXPORT is a voucher-search key and differs from
        /// LIMIT_VOUCHER_BASE_EXPORT near the top, so the two exports can be allowed differently.
        /// </summary>
        public static bool LIMIT_VOUCH_SEARCH_VOUCHEREXPORT
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_VOUCH_SEARCH_VOUCHEREXPORT);
            }
        }

        /// <summary>
        /// LIMIT_CUSTOM_REPORT_DESIGN is a single key with no suffixed variants next to it.
        /// </summary>
        public static bool LIMIT_CUSTOM_REPORT_DESIGN
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_CUSTOM_REPORT_DESIGN);
            }
        }

        /// <summary>
        /// LIMIT_FIXED_ZC and LIMIT_FIXED_FZ are bare keys declared ahead of their suffixed
        /// getters. Their add-sort keys sit near the end of the class, apart from the rest.
        /// </summary>
        public static bool LIMIT_FIXED_ZC
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_FIXED_ZC);
            }
        }

        public static bool LIMIT_FIXED_FZ
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_FIXED_FZ);
            }
        }

        /// <summary>
        /// The LIMIT_FIXED_ZC suffixed getters cover add, edit, stop, delete, print and export.
        /// None reads LIMIT_FIXED_ZC, so a false bare key leaves these unaffected.
        /// </summary>
        public static bool LIMIT_FIXED_ZC_ADDNEW
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_FIXED_ZC_ADDNEW);
            }
        }

        public static bool LIMIT_FIXED_ZC_EDIT
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_FIXED_ZC_EDIT);
            }
        }

        public static bool LIMIT_FIXED_ZC_STOP
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_FIXED_ZC_STOP);
            }
        }

        public static bool LIMIT_FIXED_ZC_DELETE
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_FIXED_ZC_DELETE);
            }
        }

        public static bool LIMIT_FIXED_ZC_PRINT
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_FIXED_ZC_PRINT);
            }
        }

        public static bool LIMIT_FIXED_ZC_EXPORT
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_FIXED_ZC_EXPORT);
            }
        }

        /// <summary>
        /// The LIMIT_FIXED_FZ getters mirror the ZC set key for key. A change to one family's list
        /// should be checked against the other, since the class does nothing to keep them aligned.
        /// </summary>
        public static bool LIMIT_FIXED_FZ_ADDNEW
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_FIXED_FZ_ADDNEW);
            }
        }

        public static bool LIMIT_FIXED_FZ_EDIT
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_FIXED_FZ_EDIT);
            }
        }

        public static bool LIMIT_FIXED_FZ_STOP
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_FIXED_FZ_STOP);
            }
        }

        public static bool LIMIT_FIXED_FZ_DELETE
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_FIXED_FZ_DELETE);
            }
        }

        public static bool LIMIT_FIXED_FZ_PRINT
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_FIXED_FZ_PRINT);
            }
        }

        public static bool LIMIT_FIXED_FZ_EXPORT
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_FIXED_FZ_EXPORT);
            }
        }

        /// <summary>
        /// Edit and delete for voucher search appear here, away from the other LIMIT_VOUCH_SEARCH
        /// getters. Position has no effect, and each still reads its own key.
        /// </summary>
        public static bool LIMIT_VOUCH_SEARCH_EDIT
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_VOUCH_SEARCH_EDIT);
            }
        }

        public static bool LIMIT_VOUCH_SEARCH_DELETE
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_VOUCH_SEARCH_DELETE);
            }
        }

        /// <summary>
        /// LIMIT_INI_BILLSEARCH has a bare key plus print, export, edit and delete. LIMIT_INI_BILLS
        /// further down is a different family with its own keys.
        /// </summary>
        public static bool LIMIT_INI_BILLSEARCH
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_INI_BILLSEARCH);
            }
        }

        public static bool LIMIT_INI_BILLSEARCH_PRINT
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_INI_BILLSEARCH_PRINT);
            }
        }

        public static bool LIMIT_INI_BILLSEARCH_EXPORT
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_INI_BILLSEARCH_EXPORT);
            }
        }

        public static bool LIMIT_INI_BILLSEARCH_EDIT
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_INI_BILLSEARCH_EDIT);
            }
        }

        public static bool LIMIT_INI_BILLSEARCH_DELETE
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_INI_BILLSEARCH_DELETE);
            }
        }

        /// <summary>
        /// These three getters keep the LIIMIT_ spelling on both the property and the key, so code
        /// searching for LIMIT_NOTCOMPLETE_ARAP will not find them.
        /// </summary>
        public static bool LIIMIT_NOTCOMPLETE_ARAP
        {
            get
            {
                return GetValue(OperatorLimit.LIIMIT_NOTCOMPLETE_ARAP);
            }
        }

        public static bool LIIMIT_NOTCOMPLETE_ARAP_PRINT
        {
            get
            {
                return GetValue(OperatorLimit.LIIMIT_NOTCOMPLETE_ARAP_PRINT);
            }
        }

        public static bool LIIMIT_NOTCOMPLETE_ARAP_EXPORT
        {
            get
            {
                return GetValue(OperatorLimit.LIIMIT_NOTCOMPLETE_ARAP_EXPORT);
            }
        }

        /// <summary>
        /// LIMIT_CREATEVOUCHER reads one key and shares nothing with the voucher search or voucher
        /// base getters.
        /// </summary>
        public static bool LIMIT_CREATEVOUCHER
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_CREATEVOUCHER);
            }
        }

        /// <summary>
        /// LIMIT_INI_BILLS is read here with its print and export keys. Its import key is declared
        /// much later, as LIMIT_INI_BILLS_IMPORT, and is likewise independent.
        /// </summary>
        public static bool LIMIT_INI_BILLS
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_INI_BILLS);
            }
        }
        public static bool LIMIT_INI_BILLS_PRINT
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_INI_BILLS_PRINT);
            }
        }
        public static bool LIMIT_INI_BILLS_EXPORT
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_INI_BILLS_EXPORT);
            }
        }

        /// <summary>
        /// The getters for LIMIT_CASHMONEY_MODIFY, LIMIT_GOODS_BASEUNITPRICE,
        /// LIMIT_STOCK_HANDLERRESTRICT and LIMIT_REFRESH_BOOKSTOCK are single keys, each answered
        /// by one GetValue call per read.
        /// </summary>
        public static bool LIMIT_CASHMONEY_MODIFY
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_CASHMONEY_MODIFY);
            }
        }

        public static bool LIMIT_GOODS_BASEUNITPRICE
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_GOODS_BASEUNITPRICE);
            }
        }

        public static bool LIMIT_STOCK_HANDLERRESTRICT
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_STOCK_HANDLERRESTRICT);
            }
        }

        public static bool LIMIT_REFRESH_BOOKSTOCK
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_REFRESH_BOOKSTOCK);
            }
        }

        /// <summary>
        /// LIMIT_INTERCOURSE_EARLYWARNING has a bare key plus add, edit and delete. There is no
        /// print or export pair, and the suffixed getters ignore the bare one.
        /// </summary>
        public static bool LIMIT_INTERCOURSE_EARLYWARNING
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_INTERCOURSE_EARLYWARNING);
            }
        }

        public static bool LIMIT_INTERCOURSE_EARLYWARNING_ADDNEW
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_INTERCOURSE_EARLYWARNING_ADDNEW);
            }
        }

        public static bool LIMIT_INTERCOURSE_EARLYWARNING_EDIT
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_INTERCOURSE_EARLYWARNING_EDIT);
            }
        }

        public static bool LIMIT_INTERCOURSE_EARLYWARNING_DELETE
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_INTERCOURSE_EARLYWARNING_DELETE);
            }
        }

        /// <summary>
        /// LIMIT_HOMEPAGE_NAVIGATION and LIMIT_PERSONAL_HOMEPAGE, declared further down, are
        /// distinct keys.
        /// </summary>
        public static bool LIMIT_HOMEPAGE_NAVIGATION
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_HOMEPAGE_NAVIGATION);
            }
        }

        /// <summary>
        /// The LIMIT_STOCKCHECK getters are all suffixed: add, batch, edit, delete, handle,
        /// summary, modify-state, check-interface and delete-all. LIMIT_STOCKCHECK_DELETEALL is its
        /// own key, so a true LIMIT_STOCKCHECK_DELETE does not make it true.
        /// </summary>
        public static bool LIMIT_STOCKCHECK_ADDNEW
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_STOCKCHECK_ADDNEW);
            }
        }

        public static bool LIMIT_STOCKCHECK_BATCH
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_STOCKCHECK_BATCH);
            }
        }

        public static bool LIMIT_STOCKCHECK_EDIT
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_STOCKCHECK_EDIT);
            }
        }

        public static bool LIMIT_STOCKCHECK_DELETE
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_STOCKCHECK_DELETE);
            }
        }

        public static bool LIMIT_STOCKCHECK_HANDLE
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_STOCKCHECK_HANDLE);
            }
        }

        public static bool LIMIT_STOCKCHECK_SUMMARY
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_STOCKCHECK_SUMMARY);
            }
        }

        public static bool LIMIT_STOCKCHECK_MODIFYSTATE
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_STOCKCHECK_MODIFYSTATE);
            }
        }

        public static bool LIMIT_STOCKCHECK_CHECKINTERFACE
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_STOCKCHECK_CHECKINTERFACE);
            }
        }

        /// <summary>
        /// Delete-all is read separately from the single delete key above. A caller offering both
        /// actions must check both properties.
        /// </summary>
        public static bool LIMIT_STOCKCHECK_DELETEALL
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_STOCKCHECK_DELETEALL);
            }
        }

        /// <summary>
        /// LIMIT_CREDIT_MANAGE_EDIT, LIMIT_RELATEDORDERBILL_SEARCH and
        /// LIMIT_USERCONFIG_OPERATOR_RESETPASSWORD are standalone keys, each read on its own.
        /// </summary>
        public static bool LIMIT_CREDIT_MANAGE_EDIT
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_CREDIT_MANAGE_EDIT);
            }
        }

        public static bool LIMIT_RELATEDORDERBILL_SEARCH
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_RELATEDORDERBILL_SEARCH);
            }
        }

        public static bool LIMIT_USERCONFIG_OPERATOR_RESETPASSWORD
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_USERCONFIG_OPERATOR_RESETPASSWORD);
            }
        }

        /// <summary>
        /// LIMIT_LOSTOVERFLOW_GATHER_SEARCH has the usual bare-plus-print-and-export set of three
        /// independent getters.
        /// </summary>
        public static bool LIMIT_LOSTOVERFLOW_GATHER_SEARCH
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_LOSTOVERFLOW_GATHER_SEARCH);
            }
        }

        public static bool LIMIT_LOSTOVERFLOW_GATHER_SEARCH_PRINT
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_LOSTOVERFLOW_GATHER_SEARCH_PRINT);
            }
        }

        public static bool LIMIT_LOSTOVERFLOW_GATHER_SEARCH_EXPORT
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_LOSTOVERFLOW_GATHER_SEARCH_EXPORT);
            }
        }

        /// <summary>
        /// The buy and sale free-item search families each have a bare, print and export key. Buy
        /// keys do not affect sale keys.
        /// </summary>
        public static bool LIMIT_FREEITEM_BUY_SEARCH
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_FREEITEM_BUY_SEARCH);
            }
        }

        public static bool LIMIT_FREEITEM_BUY_SEARCH_PRINT
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_FREEITEM_BUY_SEARCH_PRINT);
            }
        }

        public static bool LIMIT_FREEITEM_BUY_SEARCH_EXPORT
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_FREEITEM_BUY_SEARCH_EXPORT);
            }
        }

        public static bool LIMIT_FREEITEM_SALE_SEARCH
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_FREEITEM_SALE_SEARCH);
            }
        }

        public static bool LIMIT_FREEITEM_SALE_SEARCH_PRINT
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_FREEITEM_SALE_SEARCH_PRINT);
            }
        }

        public static bool LIMIT_FREEITEM_SALE_SEARCH_EXPORT
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_FREEITEM_SALE_SEARCH_EXPORT);
            }
        }

        /// <summary>
        /// Upload, download and delete for LIMIT_ANNEX are three separate keys. A true upload
        /// result says nothing about delete.
        /// </summary>
        public static bool LIMIT_ANNEX_UPLOAD
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_ANNEX_UPLOAD);
            }
        }

        public static bool LIMIT_ANNEX_DOWNLOAD
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_ANNEX_DOWNLOAD);
            }
        }

        public static bool LIMIT_ANNEX_DELETE
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_ANNEX_DELETE);
            }
        }

        /// <summary>
        /// LIMIT_ACCOUNT_CASHBANK_DAIRY_REPORT is spelled as it stands on both sides. Its print and
        /// export keys follow, each read separately from the bare one.
        /// </summary>
        public static bool LIMIT_ACCOUNT_CASHBANK_DAIRY_REPORT
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_ACCOUNT_CASHBANK_DAIRY_REPORT);
            }
        }

        public static bool LIMIT_ACCOUNT_CASHBANK_DAIRY_REPORT_PRINT
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_ACCOUNT_CASHBANK_DAIRY_REPORT_PRINT);
            }
        }

        public static bool LIMIT_ACCOUNT_CASHBANK_DAIRY_REPORT_EXPORT
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_ACCOUNT_CASHBANK_DAIRY_REPORT_EXPORT);
            }
        }

        /// <summary>
        /// The import keys for sale, buy voucher type and allot are separate.
        /// LIMIT_SALEORDER_IMPORT and LIMIT_BUYORDER_IMPORT further down are also distinct from
        /// LIMIT_SALE_IMPORT and LIMIT_BUY_VCHTYPE_IMPORT.
        /// </summary>
        public static bool LIMIT_SALE_IMPORT
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_SALE_IMPORT);
            }
        }

        public static bool LIMIT_BUY_VCHTYPE_IMPORT
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_BUY_VCHTYPE_IMPORT);
            }
        }

        public static bool LIMIT_ALLOT_IMPORT
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_ALLOT_IMPORT);
            }
        }

        /// <summary>
        /// LIMIT_SALE_GROSSPROFIT_ANALYSIS is a single key.
        /// </summary>
        public static bool LIMIT_SALE_GROSSPROFIT_ANALYSIS
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_SALE_GROSSPROFIT_ANALYSIS);
            }
        }

        /// <summary>
        /// LIMIT_ITEMTYPE_CLASSIFY has a bare key plus add, edit, delete and import. Import here is
        /// specific to this family and unrelated to the other import keys.
        /// </summary>
        public static bool LIMIT_ITEMTYPE_CLASSIFY
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_ITEMTYPE_CLASSIFY);
            }
        }

        public static bool LIMIT_ITEMTYPE_CLASSIFY_ADDNEW
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_ITEMTYPE_CLASSIFY_ADDNEW);
            }
        }

        public static bool LIMIT_ITEMTYPE_CLASSIFY_EDIT
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_ITEMTYPE_CLASSIFY_EDIT);
            }
        }

        public static bool LIMIT_ITEMTYPE_CLASSIFY_DELETE
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_ITEMTYPE_CLASSIFY_DELETE);
            }
        }

        public static bool LIMIT_ITEMTYPE_CLASSIFY_IMPORT
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_ITEMTYPE_CLASSIFY_IMPORT);
            }
        }

        /// <summary>
        /// LIMIT_ITEM_BALANCE and LIMIT_ITEM_BALANCE_DETAILS share a prefix but are separate
        /// families. LIMIT_ITEM_BALANCE_PRINT and LIMIT_ITEM_BALANCE_DETAILS_PRINT read different
        /// keys.
        /// </summary>
        public static bool LIMIT_ITEM_BALANCE
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_ITEM_BALANCE);
            }
        }

        public static bool LIMIT_ITEM_BALANCE_PRINT
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_ITEM_BALANCE_PRINT);
            }
        }

        public static bool LIMIT_ITEM_BALANCE_EXPORT
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_ITEM_BALANCE_EXPORT);
            }
        }

        public static bool LIMIT_PERSONAL_HOMEPAGE
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_PERSONAL_HOMEPAGE);
            }
        }

        /// <summary>
        /// Each detail getter reads its own key, not the matching LIMIT_ITEM_BALANCE one above.
        /// </summary>
        public static bool LIMIT_ITEM_BALANCE_DETAILS
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_ITEM_BALANCE_DETAILS);
            }
        }

        public static bool LIMIT_ITEM_BALANCE_DETAILS_PRINT
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_ITEM_BALANCE_DETAILS_PRINT);
            }
        }

        public static bool LIMIT_ITEM_BALANCE_DETAILS_EXPORT
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_ITEM_BALANCE_DETAILS_EXPORT);
            }
        }

        /// <summary>
        /// LIMIT_REVIEW_SETTING_COPY, LIMIT_REALTIME_STOCK and LIMIT_PRICE_REFERENCE are single
        /// keys with no variants.
        /// </summary>
        public static bool LIMIT_REVIEW_SETTING_COPY
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_REVIEW_SETTING_COPY);
            }
        }

        public static bool LIMIT_REALTIME_STOCK
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_REALTIME_STOCK);
            }
        }

        public static bool LIMIT_PRICE_REFERENCE
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_PRICE_REFERENCE);
            }
        }

        /// <summary>
        /// These add-sort getters belong with the LIMIT_FIXED_ZC and LIMIT_FIXED_FZ groups declared
        /// earlier. Only their names link them, so changes to either fixed family should include
        /// these two.
        /// </summary>
        public static bool LIMIT_FIXED_ZC_ADDSORT
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_FIXED_ZC_ADDSORT);
            }
        }

        public static bool LIMIT_FIXED_FZ_ADDSORT
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_FIXED_FZ_ADDSORT);
            }
        }

        /// <summary>
        /// LIMIT_ITEMS_SUMMARY has a bare key plus add, edit, add-sort, stop, delete, print and
        /// export, eight getters in all. None of the suffixed ones checks the bare key.
        /// </summary>
        public static bool LIMIT_ITEMS_SUMMARY
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_ITEMS_SUMMARY);
            }
        }

        public static bool LIMIT_ITEMS_SUMMARY_ADDNEW
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_ITEMS_SUMMARY_ADDNEW);
            }
        }

        public static bool LIMIT_ITEMS_SUMMARY_EDIT
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_ITEMS_SUMMARY_EDIT);
            }
        }

        public static bool LIMIT_ITEMS_SUMMARY_ADDSORT
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_ITEMS_SUMMARY_ADDSORT);
            }
        }

        public static bool LIMIT_ITEMS_SUMMARY_STOP
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_ITEMS_SUMMARY_STOP);
            }
        }

        public static bool LIMIT_ITEMS_SUMMARY_DELETE
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_ITEMS_SUMMARY_DELETE);
            }
        }

        public static bool LIMIT_ITEMS_SUMMARY_PRINT
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_ITEMS_SUMMARY_PRINT);
            }
        }

        public static bool LIMIT_ITEMS_SUMMARY_EXPORT
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_ITEMS_SUMMARY_EXPORT);
            }
        }

        /// <summary>
        /// LIMIT_GATHERING_PAY_BALANCE is a single key.
        /// </summary>
        public static bool LIMIT_GATHERING_PAY_BALANCE
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_GATHERING_PAY_BALANCE);
            }
        }

        /// <summary>
        /// This import key completes the LIMIT_INI_BILLS family declared earlier, read on its own
        /// like the rest.
        /// </summary>
        public static bool LIMIT_INI_BILLS_IMPORT
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_INI_BILLS_IMPORT);
            }
        }

        /// <summary>
        /// The sale-order and buy-order import keys are read independently, each with one GetValue
        /// call.
        /// </summary>
        public static bool LIMIT_SALEORDER_IMPORT
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_SALEORDER_IMPORT);
            }
        }

        public static bool LIMIT_BUYORDER_IMPORT
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_BUYORDER_IMPORT);
            }
        }

        /// <summary>
        /// LIMIT_MULTISTOCK_SEARCH with its print and export keys forms another bare-plus-pair set
        /// of independent getters.
        /// </summary>
        public static bool LIMIT_MULTISTOCK_SEARCH
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_MULTISTOCK_SEARCH);
            }
        }

        public static bool LIMIT_MULTISTOCK_SEARCH_PRINT
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_MULTISTOCK_SEARCH_PRINT);
            }
        }

        public static bool LIMIT_MULTISTOCK_SEARCH_EXPORT
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_MULTISTOCK_SEARCH_EXPORT);
            }
        }

        /// <summary>
        /// LIMIT_UPDATE_BILLDATE and LIMIT_RESTART are standalone keys.
        /// </summary>
        public static bool LIMIT_UPDATE_BILLDATE
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_UPDATE_BILLDATE);
            }
        }

        public static bool LIMIT_RESTART
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_RESTART);
            }
        }

        /// <summary>
        /// LIMIT_WXLOAD_DALEDETAIL and LIMIT_BXLOAD_DALEDETAIL differ by one letter but read
        /// separate keys, so each must be checked by its exact name.
        /// </summary>
        public static bool LIMIT_WXLOAD_DALEDETAIL
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_WXLOAD_DALEDETAIL);
            }
        }

        public static bool LIMIT_BXLOAD_DALEDETAIL
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_BXLOAD_DALEDETAIL);
            }
        }
    }
}
