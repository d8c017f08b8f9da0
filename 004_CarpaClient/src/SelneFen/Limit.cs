/*
 * Exposes a flat set of static, read-only boolean flags, each keyed by one OperatorLimit member,
 * so calling code can test a flag by property name instead of passing an OperatorLimit member
 * around. Every property has the same shape: its getter passes the OperatorLimit member of the
 * identical name to the class's static GetValue and returns that bool. The getters store nothing,
 * and no property reads another, so the flags can be read in any order and any number of times.
 * Most flags come in families that share a stem and differ only by a suffix such as _PRINT,
 * _EXPORT, _QUERY, _BILL, _VCHPASS or _LOAD.
 */
using System.Windows;
using CarpaServer.Common.Proxy;
using Galbenia.Windows.Common;

namespace SelneFen
{
	public partial class Limit : IClientCacheConsumer
	{
		/// <summary>
		/// Opens the long run of _PRINT flags. Like every member here, it is static and has only a
		/// getter. It is read without a Limit instance and cannot be assigned. The only way to
		/// change what it reports is through what GetValue returns for the OperatorLimit key of the
		/// same name.
		/// </summary>
		public static bool LIMIT_BTYPE_ANALYSE_QUERY_PRINT
		{
			get
			{
				// GetValue's bool is handed back unchanged, with no negation and no combining with
				// other flags. Nothing is cached in the property, so two reads in a row make two
				// GetValue calls, and they can differ if GetValue's answer changes between them.
				return GetValue(OperatorLimit.LIMIT_BTYPE_ANALYSE_QUERY_PRINT);
			}
		}

		/// <summary>
		/// The seven _PRINT flags from LIMIT_BTYPE_ANALYSE_QUERY_PRINT to
		/// LIMIT_DEPARTMENT_SYBQUERY_PRINT pair, in the same order, with the seven _EXPORT flags
		/// from LIMIT_BTYPE_ANALYSE_QUERY_EXPORT to LIMIT_DEPARTMENT_SYBQUERY_EXPORT. Each side
		/// reads its own key. For example, if GetValue returns true for this key and false for
		/// LIMIT_DEPARTMENT_SALE_DIST_EXPORT, this property reads true and the export one reads
		/// false.
		/// </summary>
		public static bool LIMIT_DEPARTMENT_SALE_DIST_PRINT
		{
			get
			{
				return GetValue(OperatorLimit.LIMIT_DEPARTMENT_SALE_DIST_PRINT);
			}
		}

		public static bool LIMIT_DEP_SALE_SORT_PRINT
		{
			get
			{
				return GetValue(OperatorLimit.LIMIT_DEP_SALE_SORT_PRINT);
			}
		}

		public static bool LIMIT_DEPARTMENT_BUYQUERY_PRINT
		{
			get
			{
				return GetValue(OperatorLimit.LIMIT_DEPARTMENT_BUYQUERY_PRINT);
			}
		}

		public static bool LIMIT_INCOME_DEPARTMENT_SEARCH_PRINT
		{
			get
			{
				return GetValue(OperatorLimit.LIMIT_INCOME_DEPARTMENT_SEARCH_PRINT);
			}
		}

		public static bool LIMIT_DEPARTMENT_EXPENSE_QUERY_PRINT
		{
			get
			{
				return GetValue(OperatorLimit.LIMIT_DEPARTMENT_EXPENSE_QUERY_PRINT);
			}
		}

		/// <summary>
		/// Closes the first mirrored block. Neither flag of a print/export pair is derived from the
		/// other. A new stem needs its own property in both blocks if callers are to test both its
		/// print and export forms.
		/// </summary>
		public static bool LIMIT_DEPARTMENT_SYBQUERY_PRINT
		{
			get
			{
				return GetValue(OperatorLimit.LIMIT_DEPARTMENT_SYBQUERY_PRINT);
			}
		}

		/// <summary>
		/// The nineteen LIMIT_VIP_ and LIMIT_QP_ flags from here through LIMIT_QP_NIVP_SUM_PRINT
		/// line up, in the same order, with the nineteen export flags from
		/// LIMIT_VIP_JFCL_BILL_EXPORT through LIMIT_QP_NIVP_SUM_EXPORT. Keeping that order makes it
		/// easy to check that a stem has both forms.
		/// </summary>
		public static bool LIMIT_VIP_JFCL_BILL_PRINT
		{
			get
			{
				return GetValue(OperatorLimit.LIMIT_VIP_JFCL_BILL_PRINT);
			}
		}

		public static bool LIMIT_VIP_XFTZ_BILL_PRINT
		{
			get
			{
				return GetValue(OperatorLimit.LIMIT_VIP_XFTZ_BILL_PRINT);
			}
		}

		public static bool LIMIT_QP_VIPCZ_BILL_PRINT
		{
			get
			{
				return GetValue(OperatorLimit.LIMIT_QP_VIPCZ_BILL_PRINT);
			}
		}

		public static bool LIMIT_QP_CENTCHANGE_BILL_PRINT
		{
			get
			{
				return GetValue(OperatorLimit.LIMIT_QP_CENTCHANGE_BILL_PRINT);
			}
		}

		public static bool LIMIT_VIPGOODSSIGN_MANAGE_PRINT
		{
			get
			{
				return GetValue(OperatorLimit.LIMIT_VIPGOODSSIGN_MANAGE_PRINT);
			}
		}

		public static bool LIMIT_VIPJFSET_MANAGE_PRINT
		{
			get
			{
				return GetValue(OperatorLimit.LIMIT_VIPJFSET_MANAGE_PRINT);
			}
		}

		public static bool LIMIT_VIPCARD_TYPE_MANAGE_PRINT
		{
			get
			{
				return GetValue(OperatorLimit.LIMIT_VIPCARD_TYPE_MANAGE_PRINT);
			}
		}

		public static bool LIMIT_QP_VIPCARDSET_PRINT
		{
			get
			{
				return GetValue(OperatorLimit.LIMIT_QP_VIPCARDSET_PRINT);
			}
		}

		public static bool LIMIT_VIPCARD_CONSUME_MANAGE_PRINT
		{
			get
			{
				return GetValue(OperatorLimit.LIMIT_VIPCARD_CONSUME_MANAGE_PRINT);
			}
		}

		public static bool LIMIT_VIP_QUERYCZ_PRINT
		{
			get
			{
				return GetValue(OperatorLimit.LIMIT_VIP_QUERYCZ_PRINT);
			}
		}

		public static bool LIMIT_QP_VIPTYPESET_PRINT
		{
			get
			{
				return GetValue(OperatorLimit.LIMIT_QP_VIPTYPESET_PRINT);
			}
		}

		public static bool LIMIT_QP_NVIP_VIPDETAILQUERY_PRINT
		{
			get
			{
				// The key is a member reference on OperatorLimit, not a string. A renamed or
				// removed OperatorLimit member therefore stops this line from compiling, instead
				// of quietly reading some other flag.
				return GetValue(OperatorLimit.LIMIT_QP_NVIP_VIPDETAILQUERY_PRINT);
			}
		}

		public static bool LIMIT_QP_VIPCZ_SEARCH_PRINT
		{
			get
			{
				return GetValue(OperatorLimit.LIMIT_QP_VIPCZ_SEARCH_PRINT);
			}
		}

		public static bool LIMIT_QP_JFDHCX_PRINT
		{
			get
			{
				return GetValue(OperatorLimit.LIMIT_QP_JFDHCX_PRINT);
			}
		}

		public static bool LIMIT_QP_NIVP_REACHDAYALERT_PRINT
		{
			get
			{
				return GetValue(OperatorLimit.LIMIT_QP_NIVP_REACHDAYALERT_PRINT);
			}
		}

		public static bool LIMIT_QP_NIVP_EVENTALERT_PRINT
		{
			get
			{
				return GetValue(OperatorLimit.LIMIT_QP_NIVP_EVENTALERT_PRINT);
			}
		}

		public static bool LIMIT_QP_NIVP_BIRTHDAYALERT_PRINT
		{
			get
			{
				return GetValue(OperatorLimit.LIMIT_QP_NIVP_BIRTHDAYALERT_PRINT);
			}
		}

		public static bool LIMIT_QP_NIVP_DISAPPEAR_PRINT
		{
			get
			{
				return GetValue(OperatorLimit.LIMIT_QP_NIVP_DISAPPEAR_PRINT);
			}
		}

		/// <summary>
		/// Ends the VIP and QP print run. Its export twin is LIMIT_QP_NIVP_SUM_EXPORT further down,
		/// which reads a separate key.
		/// </summary>
		public static bool LIMIT_QP_NIVP_SUM_PRINT
		{
			get
			{
				return GetValue(OperatorLimit.LIMIT_QP_NIVP_SUM_PRINT);
			}
		}

		/// <summary>
		/// The twenty LIMIT_WX_ print flags from here to LIMIT_WX_BX_QUERY_PRINT are matched, one
		/// to one and in the same order, by twenty LIMIT_WX_ export flags starting at
		/// LIMIT_WX_ENGAGE_BILL_EXPORT.
		/// </summary>
		public static bool LIMIT_WX_ENGAGE_BILL_PRINT
		{
			get
			{
				return GetValue(OperatorLimit.LIMIT_WX_ENGAGE_BILL_PRINT);
			}
		}

		public static bool LIMIT_WX_SELF_BILL_PRINT
		{
			get
			{
				return GetValue(OperatorLimit.LIMIT_WX_SELF_BILL_PRINT);
			}
		}

		public static bool LIMIT_WX_GETBACK_BILL_PRINT
		{
			get
			{
				return GetValue(OperatorLimit.LIMIT_WX_GETBACK_BILL_PRINT);
			}
		}

		public static bool LIMIT_WX_REPLACE_BILL_PRINT
		{
			get
			{
				return GetValue(OperatorLimit.LIMIT_WX_REPLACE_BILL_PRINT);
			}
		}

		public static bool LIMIT_WX_SEND_BILL_PRINT
		{
			get
			{
				return GetValue(OperatorLimit.LIMIT_WX_SEND_BILL_PRINT);
			}
		}

		public static bool LIMIT_WX_SENDBACK_BILL_PRINT
		{
			get
			{
				return GetValue(OperatorLimit.LIMIT_WX_SENDBACK_BILL_PRINT);
			}
		}

		public static bool LIMIT_WX_CALL_BILL_PRINT
		{
			get
			{
				return GetValue(OperatorLimit.LIMIT_WX_CALL_BILL_PRINT);
			}
		}

		public static bool LIMIT_WX_GOTO_BILL_PRINT
		{
			get
			{
				return GetValue(OperatorLimit.LIMIT_WX_GOTO_BILL_PRINT);
			}
		}

		public static bool LIMIT_WX_IN_BILL_PRINT
		{
			get
			{
				return GetValue(OperatorLimit.LIMIT_WX_IN_BILL_PRINT);
			}
		}

		public static bool LIMIT_WX_OUT_BILL_PRINT
		{
			get
			{
				return GetValue(OperatorLimit.LIMIT_WX_OUT_BILL_PRINT);
			}
		}

		public static bool LIMIT_WX_MOVE_BILL_PRINT
		{
			get
			{
				return GetValue(OperatorLimit.LIMIT_WX_MOVE_BILL_PRINT);
			}
		}

		public static bool LIMIT_WX_HUIFANG_BILL_PRINT
		{
			get
			{
				return GetValue(OperatorLimit.LIMIT_WX_HUIFANG_BILL_PRINT);
			}
		}

		/// <summary>
		/// Within the WX run the suffix turns from _BILL_PRINT to _QUERY_PRINT at this point. The
		/// suffix is only part of the name: the getter still just passes its same-named key to
		/// GetValue.
		/// </summary>
		public static bool LIMIT_WX_GOOSSTOCKS_QUERY_PRINT
		{
			get
			{
				return GetValue(OperatorLimit.LIMIT_WX_GOOSSTOCKS_QUERY_PRINT);
			}
		}

		public static bool LIMIT_WX_DISTRIBUTING_QUERY_PRINT
		{
			get
			{
				return GetValue(OperatorLimit.LIMIT_WX_DISTRIBUTING_QUERY_PRINT);
			}
		}

		public static bool LIMIT_WX_JXC_QUERY_PRINT
		{
			get
			{
				return GetValue(OperatorLimit.LIMIT_WX_JXC_QUERY_PRINT);
			}
		}

		public static bool LIMIT_WX_ENGAGE_QUERY_PRINT
		{
			get
			{
				return GetValue(OperatorLimit.LIMIT_WX_ENGAGE_QUERY_PRINT);
			}
		}

		public static bool LIMIT_WX_SEND_QUERY_PRINT
		{
			get
			{
				return GetValue(OperatorLimit.LIMIT_WX_SEND_QUERY_PRINT);
			}
		}

		public static bool LIMIT_WX_ACCOUNT_QUERY_PRINT
		{
			get
			{
				return GetValue(OperatorLimit.LIMIT_WX_ACCOUNT_QUERY_PRINT);
			}
		}

		public static bool LIMIT_WX_SEND_ACCOUNT_QUERY_PRINT
		{
			get
			{
				return GetValue(OperatorLimit.LIMIT_WX_SEND_ACCOUNT_QUERY_PRINT);
			}
		}

		public static bool LIMIT_WX_BX_QUERY_PRINT
		{
			get
			{
				return GetValue(OperatorLimit.LIMIT_WX_BX_QUERY_PRINT);
			}
		}

		/// <summary>
		/// The twenty-six print flags from LIMIT_VCH_DRAFT_PRINT through
		/// LIMIT_QP_YYYEARREPORT_PRINT have no _EXPORT property with the same stem among the
		/// members below. A caller wanting an export check for these stems has nothing in this
		/// class to read for it.
		/// </summary>
		public static bool LIMIT_VCH_DRAFT_PRINT
		{
			get
			{
				return GetValue(OperatorLimit.LIMIT_VCH_DRAFT_PRINT);
			}
		}

		public static bool LIMIT_VCH_SEARCH_PRINT
		{
			get
			{
				return GetValue(OperatorLimit.LIMIT_VCH_SEARCH_PRINT);
			}
		}

		public static bool LIMIT_SALE_DAYREPORT_PRINT
		{
			get
			{
				return GetValue(OperatorLimit.LIMIT_SALE_DAYREPORT_PRINT);
			}
		}

		public static bool LIMIT_VCH_STAT_PRINT
		{
			get
			{
				return GetValue(OperatorLimit.LIMIT_VCH_STAT_PRINT);
			}
		}

		public static bool LIMIT_PTYPE_MULTICODE_PRINT
		{
			get
			{
				return GetValue(OperatorLimit.LIMIT_PTYPE_MULTICODE_PRINT);
			}
		}

		/// <summary>
		/// The LIMIT_INI_ flags are scattered through this stretch, interleaved with commission,
		/// lend and WX ones. Their position has no effect, since no getter depends on declaration
		/// order or on another property.
		/// </summary>
		public static bool LIMIT_INI_GOODS_PRINT
		{
			get
			{
				return GetValue(OperatorLimit.LIMIT_INI_GOODS_PRINT);
			}
		}

		public static bool LIMIT_INI_AR_PRINT
		{
			get
			{
				return GetValue(OperatorLimit.LIMIT_INI_AR_PRINT);
			}
		}

		public static bool LIMIT_INI_AP_PRINT
		{
			get
			{
				return GetValue(OperatorLimit.LIMIT_INI_AP_PRINT);
			}
		}

		public static bool LIMIT_COMMISSION_STOCK_WT_START_PRINT
		{
			get
			{
				return GetValue(OperatorLimit.LIMIT_COMMISSION_STOCK_WT_START_PRINT);
			}
		}

		public static bool LIMIT_COMMISSION_STOCK_ST_START_PRINT
		{
			get
			{
				return GetValue(OperatorLimit.LIMIT_COMMISSION_STOCK_ST_START_PRINT);
			}
		}

		public static bool LIMIT_LENDSTAR_PRINT
		{
			get
			{
				return GetValue(OperatorLimit.LIMIT_LENDSTAR_PRINT);
			}
		}

		public static bool LIMIT_WX_INI_GOODSSTOCKS_QUERY_PRINT
		{
			get
			{
				return GetValue(OperatorLimit.LIMIT_WX_INI_GOODSSTOCKS_QUERY_PRINT);
			}
		}

		public static bool LIMIT_INI_FIXED_PRINT
		{
			get
			{
				return GetValue(OperatorLimit.LIMIT_INI_FIXED_PRINT);
			}
		}

		public static bool LIMIT_INI_EXPENSE_ALLOCATE_PRINT
		{
			get
			{
				return GetValue(OperatorLimit.LIMIT_INI_EXPENSE_ALLOCATE_PRINT);
			}
		}

		public static bool LIMIT_INI_BANK_PRINT
		{
			get
			{
				return GetValue(OperatorLimit.LIMIT_INI_BANK_PRINT);
			}
		}

		public static bool LIMIT_INI_ZWINI_PRINT
		{
			get
			{
				return GetValue(OperatorLimit.LIMIT_INI_ZWINI_PRINT);
			}
		}

		public static bool LIMIT_INI_ACCOUNT_REPORT_PRINT
		{
			get
			{
				return GetValue(OperatorLimit.LIMIT_INI_ACCOUNT_REPORT_PRINT);
			}
		}

		public static bool LIMIT_MONTH_CLOSE_PRINT
		{
			get
			{
				return GetValue(OperatorLimit.LIMIT_MONTH_CLOSE_PRINT);
			}
		}

		public static bool LIMIT_CRM_CLIENT_MANAGE_PRINT
		{
			get
			{
				return GetValue(OperatorLimit.LIMIT_CRM_CLIENT_MANAGE_PRINT);
			}
		}

		public static bool LIMIT_CRM_LINKMAN_MANAGE_PRINT
		{
			get
			{
				return GetValue(OperatorLimit.LIMIT_CRM_LINKMAN_MANAGE_PRINT);
			}
		}

		public static bool LIMIT_QP_BOSSLIST_PRINT
		{
			get
			{
				return GetValue(OperatorLimit.LIMIT_QP_BOSSLIST_PRINT);
			}
		}

		/// <summary>
		/// The day and month flags here, like the three LIMIT_QP_YY report flags after them, read
		/// separate keys. A false month flag does not fall back to the day flag, and a true day
		/// flag does not make the month flag true.
		/// </summary>
		public static bool LIMIT_SALEINFO_DAYFX_PRINT
		{
			get
			{
				return GetValue(OperatorLimit.LIMIT_SALEINFO_DAYFX_PRINT);
			}
		}

		public static bool LIMIT_SALEINFO_MONTHFX_PRINT
		{
			get
			{
				return GetValue(OperatorLimit.LIMIT_SALEINFO_MONTHFX_PRINT);
			}
		}

		public static bool LIMIT_QP_YYDAYREPORT_PRINT
		{
			get
			{
				return GetValue(OperatorLimit.LIMIT_QP_YYDAYREPORT_PRINT);
			}
		}

		public static bool LIMIT_QP_YYMONTHREPORT_PRINT
		{
			get
			{
				return GetValue(OperatorLimit.LIMIT_QP_YYMONTHREPORT_PRINT);
			}
		}

		public static bool LIMIT_QP_YYYEARREPORT_PRINT
		{
			get
			{
				return GetValue(OperatorLimit.LIMIT_QP_YYYEARREPORT_PRINT);
			}
		}

		/// <summary>
		/// From here on, the suffix is no longer _PRINT. These two balance flags end in _BILL but
		/// use the same one-line getter, so the suffix carries no behaviour of its own.
		/// </summary>
		public static bool LIMIT_PTYPE_RECEIVABLEBALANCE_BILL
		{
			get
			{
				return GetValue(OperatorLimit.LIMIT_PTYPE_RECEIVABLEBALANCE_BILL);
			}
		}

		public static bool LIMIT_PTYPE_PAYBALANCE_BILL
		{
			get
			{
				return GetValue(OperatorLimit.LIMIT_PTYPE_PAYBALANCE_BILL);
			}
		}

		/// <summary>
		/// Each voucher stem here has four flags: a bill flag, then _VCHPASS, _LOAD and _PRINT,
		/// always in that order. Names must be copied exactly as they stand, because each getter
		/// passes the OperatorLimit member with the identical spelling. For instance, the third
		/// stem's first flag is LIMIT_OTHEROUTBILL_VCHTYPE, with no further suffix.
		/// </summary>
		public static bool LIMIT_SERIALEDIVILL_VCHTYPE_BILL
		{
			get
			{
				return GetValue(OperatorLimit.LIMIT_SERIALEDIVILL_VCHTYPE_BILL);
			}
		}

		public static bool LIMIT_SERIALEDIVILL_VCHTYPE_VCHPASS
		{
			get
			{
				return GetValue(OperatorLimit.LIMIT_SERIALEDIVILL_VCHTYPE_VCHPASS);
			}
		}

		public static bool LIMIT_SERIALEDIVILL_VCHTYPE_LOAD
		{
			get
			{
				return GetValue(OperatorLimit.LIMIT_SERIALEDIVILL_VCHTYPE_LOAD);
			}
		}

		/// <summary>
		/// The four flags of a stem are independent reads. To make printing depend on the bill flag
		/// as well, a caller must test both, e.g. LIMIT_SERIALEDIVILL_VCHTYPE_BILL &amp;&amp;
		/// LIMIT_SERIALEDIVILL_VCHTYPE_PRINT. There, &amp;&amp; skips the second GetValue call
		/// whenever the first returns false.
		/// </summary>
		public static bool LIMIT_SERIALEDIVILL_VCHTYPE_PRINT
		{
			get
			{
				return GetValue(OperatorLimit.LIMIT_SERIALEDIVILL_VCHTYPE_PRINT);
			}
		}

		public static bool LIMIT_OTHERINBILLL_VCHTYPE_BILL
		{
			get
			{
				return GetValue(OperatorLimit.LIMIT_OTHERINBILLL_VCHTYPE_BILL);
			}
		}

		public static bool LIMIT_OTHERINBILLL_VCHTYPE_VCHPASS
		{
			get
			{
				return GetValue(OperatorLimit.LIMIT_OTHERINBILLL_VCHTYPE_VCHPASS);
			}
		}

		public static bool LIMIT_OTHERINBILLL_VCHTYPE_LOAD
		{
			get
			{
				return GetValue(OperatorLimit.LIMIT_OTHERINBILLL_VCHTYPE_LOAD);
			}
		}

		public static bool LIMIT_OTHERINBILLL_VCHTYPE_PRINT
		{
			get
			{
				return GetValue(OperatorLimit.LIMIT_OTHERINBILLL_VCHTYPE_PRINT);
			}
		}

		/// <summary>
		/// Unlike its three siblings, this first flag of the stem carries no suffix after VCHTYPE.
		/// It reads OperatorLimit.LIMIT_OTHEROUTBILL_VCHTYPE exactly.
		/// </summary>
		public static bool LIMIT_OTHEROUTBILL_VCHTYPE
		{
			get
			{
				return GetValue(OperatorLimit.LIMIT_OTHEROUTBILL_VCHTYPE);
			}
		}

		public static bool LIMIT_OTHEROUTBILL_VCHTYPE_VCHPASS
		{
			get
			{
				return GetValue(OperatorLimit.LIMIT_OTHEROUTBILL_VCHTYPE_VCHPASS);
			}
		}

		public static bool LIMIT_OTHEROUTBILL_VCHTYPE_LOAD
		{
			get
			{
				return GetValue(OperatorLimit.LIMIT_OTHEROUTBILL_VCHTYPE_LOAD);
			}
		}

		public static bool LIMIT_OTHEROUTBILL_VCHTYPE_PRINT
		{
			get
			{
				return GetValue(OperatorLimit.LIMIT_OTHEROUTBILL_VCHTYPE_PRINT);
			}
		}

		/// <summary>
		/// These three _QUERY flags (in, out and combined) are followed by their three _QUERY_PRINT
		/// forms in the same order. LIMIT_OTHERINBILLL_VCHTYPE_QUERY therefore pairs with
		/// LIMIT_OTHERINBILLL_VCHTYPE_QUERY_PRINT, three members later.
		/// </summary>
		public static bool LIMIT_OTHERINBILLL_VCHTYPE_QUERY
		{
			get
			{
				return GetValue(OperatorLimit.LIMIT_OTHERINBILLL_VCHTYPE_QUERY);
			}
		}

		public static bool LIMIT_OTHEROUTBILLL_VCHTYPE_QUERY
		{
			get
			{
				return GetValue(OperatorLimit.LIMIT_OTHEROUTBILLL_VCHTYPE_QUERY);
			}
		}

		public static bool LIMIT_OTHERINOUTBILLL_VCHTYPE_QUERY
		{
			get
			{
				return GetValue(OperatorLimit.LIMIT_OTHERINOUTBILLL_VCHTYPE_QUERY);
			}
		}

		public static bool LIMIT_OTHERINBILLL_VCHTYPE_QUERY_PRINT
		{
			get
			{
				return GetValue(OperatorLimit.LIMIT_OTHERINBILLL_VCHTYPE_QUERY_PRINT);
			}
		}

		public static bool LIMIT_OTHEROUTBILLL_VCHTYPE_QUERY_PRINT
		{
			get
			{
				return GetValue(OperatorLimit.LIMIT_OTHEROUTBILLL_VCHTYPE_QUERY_PRINT);
			}
		}

		public static bool LIMIT_OTHERINOUTBILLL_VCHTYPE_QUERY_PRINT
		{
			get
			{
				return GetValue(OperatorLimit.LIMIT_OTHERINOUTBILLL_VCHTYPE_QUERY_PRINT);
			}
		}

		/// <summary>
		/// From here to LIMIT_ETYPE_SALE_INFO_QUERY_PRINT, the flags come in twelve adjacent pairs:
		/// each _QUERY flag is directly followed by a _QUERY_PRINT flag. Every member still makes
		/// its own GetValue call, so a false query flag does not force its print flag to false.
		/// </summary>
		public static bool LIMIT_PTYPE_SALE_SUM_QUERY
		{
			get
			{
				return GetValue(OperatorLimit.LIMIT_PTYPE_SALE_SUM_QUERY);
			}
		}

		public static bool LIMIT_PTYPE_SALE_SUM_QUERY_PRINT
		{
			get
			{
				return GetValue(OperatorLimit.LIMIT_PTYPE_SALE_SUM_QUERY_PRINT);
			}
		}

		public static bool LIMIT_BTYPE_SALE_SUM_QUERY
		{
			get
			{
				return GetValue(OperatorLimit.LIMIT_BTYPE_SALE_SUM_QUERY);
			}
		}

		public static bool LIMIT_BTYPE_SALE_SUM_QUERY_PRINT
		{
			get
			{
				return GetValue(OperatorLimit.LIMIT_BTYPE_SALE_SUM_QUERY_PRINT);
			}
		}

		public static bool LIMIT_SALEPREFER_STAT_QUERY
		{
			get
			{
				return GetValue(OperatorLimit.LIMIT_SALEPREFER_STAT_QUERY);
			}
		}

		/// <summary>
		/// This print flag's name begins LIMIT_ESALEPREFER, while the query flag just above begins
		/// LIMIT_SALEPREFER. Both are passed to GetValue exactly as named, so searching for one
		/// stem will not turn up the other.
		/// </summary>
		public static bool LIMIT_ESALEPREFER_STAT_QUERY_PRINT
		{
			get
			{
				return GetValue(OperatorLimit.LIMIT_ESALEPREFER_STAT_QUERY_PRINT);
			}
		}

		public static bool LIMIT_STOCKAGE_ANALYSE_QUERY
		{
			get
			{
				return GetValue(OperatorLimit.LIMIT_STOCKAGE_ANALYSE_QUERY);
			}
		}

		public static bool LIMIT_STOCKAGE_ANALYSE_QUERY_PRINT
		{
			get
			{
				return GetValue(OperatorLimit.LIMIT_STOCKAGE_ANALYSE_QUERY_PRINT);
			}
		}

		public static bool LIMIT_STOCKAGE_ANALYSE_DATARANGE_QUERY
		{
			get
			{
				return GetValue(OperatorLimit.LIMIT_STOCKAGE_ANALYSE_DATARANGE_QUERY);
			}
		}

		public static bool LIMIT_STOCKAGE_ANALYSE_DATARANGE_QUERY_PRINT
		{
			get
			{
				return GetValue(OperatorLimit.LIMIT_STOCKAGE_ANALYSE_DATARANGE_QUERY_PRINT);
			}
		}

		public static bool LIMIT_SALE_GETMONEY_CONDITION_QUERY
		{
			get
			{
				return GetValue(OperatorLimit.LIMIT_SALE_GETMONEY_CONDITION_QUERY);
			}
		}

		public static bool LIMIT_SALE_GETMONEY_CONDITION_QUERY_PRINT
		{
			get
			{
				return GetValue(OperatorLimit.LIMIT_SALE_GETMONEY_CONDITION_QUERY_PRINT);
			}
		}

		/// <summary>
		/// The three LIMIT_SALE_PLAN_ pairs (plain, _EXEC and _DATERANGE) are six unrelated reads
		/// as far as this class goes. If LIMIT_SALE_PLAN_QUERY reads false,
		/// LIMIT_SALE_PLAN_EXEC_QUERY and LIMIT_SALE_PLAN_DATERANGE_QUERY still return whatever
		/// GetValue gives for their own keys.
		/// </summary>
		public static bool LIMIT_SALE_PLAN_QUERY
		{
			get
			{
				return GetValue(OperatorLimit.LIMIT_SALE_PLAN_QUERY);
			}
		}

		public static bool LIMIT_SALE_PLAN_QUERY_PRINT
		{
			get
			{
				return GetValue(OperatorLimit.LIMIT_SALE_PLAN_QUERY_PRINT);
			}
		}

		public static bool LIMIT_SALE_PLAN_EXEC_QUERY
		{
			get
			{
				return GetValue(OperatorLimit.LIMIT_SALE_PLAN_EXEC_QUERY);
			}
		}

		public static bool LIMIT_SALE_PLAN_EXEC_QUERY_PRINT
		{
			get
			{
				return GetValue(OperatorLimit.LIMIT_SALE_PLAN_EXEC_QUERY_PRINT);
			}
		}

		public static bool LIMIT_SALE_PLAN_DATERANGE_QUERY
		{
			get
			{
				return GetValue(OperatorLimit.LIMIT_SALE_PLAN_DATERANGE_QUERY);
			}
		}

		public static bool LIMIT_SALE_PLAN_DATERANGE_QUERY_PRINT
		{
			get
			{
				return GetValue(OperatorLimit.LIMIT_SALE_PLAN_DATERANGE_QUERY_PRINT);
			}
		}

		public static bool LIMIT_STYPE_SALE_INFO_QUERY
		{
			get
			{
				return GetValue(OperatorLimit.LIMIT_STYPE_SALE_INFO_QUERY);
			}
		}

		public static bool LIMIT_STYPE_SALE_INFO_QUERY_PRINT
		{
			get
			{
				return GetValue(OperatorLimit.LIMIT_STYPE_SALE_INFO_QUERY_PRINT);
			}
		}

		public static bool LIMIT_DTYPE_SALE_INFO_QUERY
		{
			get
			{
				return GetValue(OperatorLimit.LIMIT_DTYPE_SALE_INFO_QUERY);
			}
		}

		public static bool LIMIT_DTYPE_SALE_INFO_QUERY_PRINT
		{
			get
			{
				return GetValue(OperatorLimit.LIMIT_DTYPE_SALE_INFO_QUERY_PRINT);
			}
		}

		public static bool LIMIT_ETYPE_SALE_INFO_QUERY
		{
			get
			{
				return GetValue(OperatorLimit.LIMIT_ETYPE_SALE_INFO_QUERY);
			}
		}

		public static bool LIMIT_ETYPE_SALE_INFO_QUERY_PRINT
		{
			get
			{
				return GetValue(OperatorLimit.LIMIT_ETYPE_SALE_INFO_QUERY_PRINT);
			}
		}

		/// <summary>
		/// The eleven _EXPORT flags from here through LIMIT_AREA_EXPENSE_QUERY_EXPORT have no
		/// _PRINT property with the same stem among the members above. They stand alone, unlike the
		/// mirrored export block that starts after them.
		/// </summary>
		public static bool LIMIT_INCOME_SEARCH_EXPORT
		{
			get
			{
				return GetValue(OperatorLimit.LIMIT_INCOME_SEARCH_EXPORT);
			}
		}

		public static bool LIMIT_INCOME_EMPLOYEE_SEARCH_EXPORT
		{
			get
			{
				return GetValue(OperatorLimit.LIMIT_INCOME_EMPLOYEE_SEARCH_EXPORT);
			}
		}

		public static bool LIMIT_EXPENSE_SEARCH_EXPORT
		{
			get
			{
				return GetValue(OperatorLimit.LIMIT_EXPENSE_SEARCH_EXPORT);
			}
		}

		public static bool LIMIT_EXPENSE_EMPLOYEE_SEARCH_EXPORT
		{
			get
			{
				return GetValue(OperatorLimit.LIMIT_EXPENSE_EMPLOYEE_SEARCH_EXPORT);
			}
		}

		public static bool LIMIT_BTYPE_DWFYBB_EXPORT
		{
			get
			{
				return GetValue(OperatorLimit.LIMIT_BTYPE_DWFYBB_EXPORT);
			}
		}

		public static bool LIMIT_EXPENSE_ALLOCATE_SEARCH_EXPORT
		{
			get
			{
				return GetValue(OperatorLimit.LIMIT_EXPENSE_ALLOCATE_SEARCH_EXPORT);
			}
		}

		public static bool LIMIT_CASH_BANK_SEARCH_EXPORT
		{
			get
			{
				return GetValue(OperatorLimit.LIMIT_CASH_BANK_SEARCH_EXPORT);
			}
		}

		public static bool LIMIT_PROFIT_SEARCH_EXPORT
		{
			get
			{
				return GetValue(OperatorLimit.LIMIT_PROFIT_SEARCH_EXPORT);
			}
		}

		public static bool LIMIT_ASSET_SEARCH_EXPORT
		{
			get
			{
				return GetValue(OperatorLimit.LIMIT_ASSET_SEARCH_EXPORT);
			}
		}

		public static bool LIMIT_EMPINC_QUERY_EXPORT
		{
			get
			{
				return GetValue(OperatorLimit.LIMIT_EMPINC_QUERY_EXPORT);
			}
		}

		public static bool LIMIT_AREA_EXPENSE_QUERY_EXPORT
		{
			get
			{
				return GetValue(OperatorLimit.LIMIT_AREA_EXPENSE_QUERY_EXPORT);
			}
		}

		/// <summary>
		/// From here to the end, the _EXPORT flags repeat, stem for stem and in the same order, the
		/// 46 _PRINT flags from LIMIT_BTYPE_ANALYSE_QUERY_PRINT through LIMIT_WX_BX_QUERY_PRINT.
		/// When a stem is added to one list, keeping both lists in step keeps that pairing easy to
		/// audit.
		/// </summary>
		public static bool LIMIT_BTYPE_ANALYSE_QUERY_EXPORT
		{
			get
			{
				return GetValue(OperatorLimit.LIMIT_BTYPE_ANALYSE_QUERY_EXPORT);
			}
		}

		public static bool LIMIT_DEPARTMENT_SALE_DIST_EXPORT
		{
			get
			{
				return GetValue(OperatorLimit.LIMIT_DEPARTMENT_SALE_DIST_EXPORT);
			}
		}

		public static bool LIMIT_DEP_SALE_SORT_EXPORT
		{
			get
			{
				return GetValue(OperatorLimit.LIMIT_DEP_SALE_SORT_EXPORT);
			}
		}

		public static bool LIMIT_DEPARTMENT_BUYQUERY_EXPORT
		{
			get
			{
				return GetValue(OperatorLimit.LIMIT_DEPARTMENT_BUYQUERY_EXPORT);
			}
		}

		public static bool LIMIT_INCOME_DEPARTMENT_SEARCH_EXPORT
		{
			get
			{
				return GetValue(OperatorLimit.LIMIT_INCOME_DEPARTMENT_SEARCH_EXPORT);
			}
		}

		public static bool LIMIT_DEPARTMENT_EXPENSE_QUERY_EXPORT
		{
			get
			{
				return GetValue(OperatorLimit.LIMIT_DEPARTMENT_EXPENSE_QUERY_EXPORT);
			}
		}

		public static bool LIMIT_DEPARTMENT_SYBQUERY_EXPORT
		{
			get
			{
				return GetValue(OperatorLimit.LIMIT_DEPARTMENT_SYBQUERY_EXPORT);
			}
		}

		public static bool LIMIT_VIP_JFCL_BILL_EXPORT
		{
			get
			{
				return GetValue(OperatorLimit.LIMIT_VIP_JFCL_BILL_EXPORT);
			}
		}

		public static bool LIMIT_VIP_XFTZ_BILL_EXPORT
		{
			get
			{
				return GetValue(OperatorLimit.LIMIT_VIP_XFTZ_BILL_EXPORT);
			}
		}

		/// <summary>
		/// This QP export flag and LIMIT_QP_VIPCZ_SEARCH_EXPORT share the VIPCZ part of their
		/// names, but they pass different OperatorLimit members. One can read true while the other
		/// reads false.
		/// </summary>
		public static bool LIMIT_QP_VIPCZ_BILL_EXPORT
		{
			get
			{
				return GetValue(OperatorLimit.LIMIT_QP_VIPCZ_BILL_EXPORT);
			}
		}

		public static bool LIMIT_QP_CENTCHANGE_BILL_EXPORT
		{
			get
			{
				return GetValue(OperatorLimit.LIMIT_QP_CENTCHANGE_BILL_EXPORT);
			}
		}

		public static bool LIMIT_VIPGOODSSIGN_MANAGE_EXPORT
		{
			get
			{
				return GetValue(OperatorLimit.LIMIT_VIPGOODSSIGN_MANAGE_EXPORT);
			}
		}

		public static bool LIMIT_VIPJFSET_MANAGE_EXPORT
		{
			get
			{
				return GetValue(OperatorLimit.LIMIT_VIPJFSET_MANAGE_EXPORT);
			}
		}

		public static bool LIMIT_VIPCARD_TYPE_MANAGE_EXPORT
		{
			get
			{
				return GetValue(OperatorLimit.LIMIT_VIPCARD_TYPE_MANAGE_EXPORT);
			}
		}

		public static bool LIMIT_QP_VIPCARDSET_EXPORT
		{
			get
			{
				return GetValue(OperatorLimit.LIMIT_QP_VIPCARDSET_EXPORT);
			}
		}

		public static bool LIMIT_VIPCARD_CONSUME_MANAGE_EXPORT
		{
			get
			{
				return GetValue(OperatorLimit.LIMIT_VIPCARD_CONSUME_MANAGE_EXPORT);
			}
		}

		public static bool LIMIT_VIP_QUERYCZ_EXPORT
		{
			get
			{
				return GetValue(OperatorLimit.LIMIT_VIP_QUERYCZ_EXPORT);
			}
		}

		public static bool LIMIT_QP_VIPTYPESET_EXPORT
		{
			get
			{
				return GetValue(OperatorLimit.LIMIT_QP_VIPTYPESET_EXPORT);
			}
		}

		public static bool LIMIT_QP_NVIP_VIPDETAILQUERY_EXPORT
		{
			get
			{
				return GetValue(OperatorLimit.LIMIT_QP_NVIP_VIPDETAILQUERY_EXPORT);
			}
		}

		public static bool LIMIT_QP_VIPCZ_SEARCH_EXPORT
		{
			get
			{
				return GetValue(OperatorLimit.LIMIT_QP_VIPCZ_SEARCH_EXPORT);
			}
		}

		public static bool LIMIT_QP_JFDHCX_EXPORT
		{
			get
			{
				return GetValue(OperatorLimit.LIMIT_QP_JFDHCX_EXPORT);
			}
		}

		public static bool LIMIT_QP_NIVP_REACHDAYALERT_EXPORT
		{
			get
			{
				return GetValue(OperatorLimit.LIMIT_QP_NIVP_REACHDAYALERT_EXPORT);
			}
		}

		public static bool LIMIT_QP_NIVP_EVENTALERT_EXPORT
		{
			get
			{
				return GetValue(OperatorLimit.LIMIT_QP_NIVP_EVENTALERT_EXPORT);
			}
		}

		public static bool LIMIT_QP_NIVP_BIRTHDAYALERT_EXPORT
		{
			get
			{
				return GetValue(OperatorLimit.LIMIT_QP_NIVP_BIRTHDAYALERT_EXPORT);
			}
		}

		public static bool LIMIT_QP_NIVP_DISAPPEAR_EXPORT
		{
			get
			{
				return GetValue(OperatorLimit.LIMIT_QP_NIVP_DISAPPEAR_EXPORT);
			}
		}

		public static bool LIMIT_QP_NIVP_SUM_EXPORT
		{
			get
			{
				return GetValue(OperatorLimit.LIMIT_QP_NIVP_SUM_EXPORT);
			}
		}

		/// <summary>
		/// Starts the twenty WX export flags, which mirror the WX print run in the same order. Each
		/// getter here, like its print twin, makes one GetValue call per read and keeps no result.
		/// </summary>
		public static bool LIMIT_WX_ENGAGE_BILL_EXPORT
		{
			get
			{
				return GetValue(OperatorLimit.LIMIT_WX_ENGAGE_BILL_EXPORT);
			}
		}

		public static bool LIMIT_WX_SELF_BILL_EXPORT
		{
			get
			{
				return GetValue(OperatorLimit.LIMIT_WX_SELF_BILL_EXPORT);
			}
		}

		public static bool LIMIT_WX_GETBACK_BILL_EXPORT
		{
			get
			{
				return GetValue(OperatorLimit.LIMIT_WX_GETBACK_BILL_EXPORT);
			}
		}

		public static bool LIMIT_WX_REPLACE_BILL_EXPORT
		{
			get
			{
				return GetValue(OperatorLimit.LIMIT_WX_REPLACE_BILL_EXPORT);
			}
		}

		public static bool LIMIT_WX_SEND_BILL_EXPORT
		{
			get
			{
				return GetValue(OperatorLimit.LIMIT_WX_SEND_BILL_EXPORT);
			}
		}

		public static bool LIMIT_WX_SENDBACK_BILL_EXPORT
		{
			get
			{
				return GetValue(OperatorLimit.LIMIT_WX_SENDBACK_BILL_EXPORT);
			}
		}

		public static bool LIMIT_WX_CALL_BILL_EXPORT
		{
			get
			{
				return GetValue(OperatorLimit.LIMIT_WX_CALL_BILL_EXPORT);
			}
		}

		public static bool LIMIT_WX_GOTO_BILL_EXPORT
		{
			get
			{
				return GetValue(OperatorLimit.LIMIT_WX_GOTO_BILL_EXPORT);
			}
		}

		public static bool LIMIT_WX_IN_BILL_EXPORT
		{
			get
			{
				return GetValue(OperatorLimit.LIMIT_WX_IN_BILL_EXPORT);
			}
		}

		public static bool LIMIT_WX_OUT_BILL_EXPORT
		{
			get
			{
				return GetValue(OperatorLimit.LIMIT_WX_OUT_BILL_EXPORT);
			}
		}

		public static bool LIMIT_WX_MOVE_BILL_EXPORT
		{
			get
			{
				return GetValue(OperatorLimit.LIMIT_WX_MOVE_BILL_EXPORT);
			}
		}

		public static bool LIMIT_WX_HUIFANG_BILL_EXPORT
		{
			get
			{
				return GetValue(OperatorLimit.LIMIT_WX_HUIFANG_BILL_EXPORT);
			}
		}

		public static bool LIMIT_WX_GOOSSTOCKS_QUERY_EXPORT
		{
			get
			{
				return GetValue(OperatorLimit.LIMIT_WX_GOOSSTOCKS_QUERY_EXPORT);
			}
		}

		public static bool LIMIT_WX_DISTRIBUTING_QUERY_EXPORT
		{
			get
			{
				return GetValue(OperatorLimit.LIMIT_WX_DISTRIBUTING_QUERY_EXPORT);
			}
		}

		public static bool LIMIT_WX_JXC_QUERY_EXPORT
		{
			get
			{
				return GetValue(OperatorLimit.LIMIT_WX_JXC_QUERY_EXPORT);
			}
		}

		public static bool LIMIT_WX_ENGAGE_QUERY_EXPORT
		{
			get
			{
				return GetValue(OperatorLimit.LIMIT_WX_ENGAGE_QUERY_EXPORT);
			}
		}

		public static bool LIMIT_WX_SEND_QUERY_EXPORT
		{
			get
			{
				return GetValue(OperatorLimit.LIMIT_WX_SEND_QUERY_EXPORT);
			}
		}

		public static bool LIMIT_WX_ACCOUNT_QUERY_EXPORT
		{
			get
			{
				return GetValue(OperatorLimit.LIMIT_WX_ACCOUNT_QUERY_EXPORT);
			}
		}

		public static bool LIMIT_WX_SEND_ACCOUNT_QUERY_EXPORT
		{
			get
			{
				return GetValue(OperatorLimit.LIMIT_WX_SEND_ACCOUNT_QUERY_EXPORT);
			}
		}

		/// <summary>
		/// Closes the class. Adding a flag means adding one more property of this same shape, named
		/// after an OperatorLimit member. None of the existing getters need to change, because no
		/// getter refers to any other.
		/// </summary>
		public static bool LIMIT_WX_BX_QUERY_EXPORT
		{
			get
			{
				return GetValue(OperatorLimit.LIMIT_WX_BX_QUERY_EXPORT);
			}
		}
	}
}
