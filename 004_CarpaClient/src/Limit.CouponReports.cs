/*
 * Exposes one read-only static boolean per operator permission key. Each getter passes its
 * matching OperatorLimit member to GetValue and returns the result. Nothing is cached in this
 * file, so every read calls GetValue again. Callers therefore see whatever GetValue reports at the
 * moment of the read. All members are static, so no Limit instance is needed to check a
 * permission.
 */
using CarpaServer.Common.Proxy;
using Galbenia.Windows.Common;

namespace CarpaClient
{
    public partial class Limit : IClientCacheConsumer
    {
        /// <summary>
        /// Being static, one value is shared process-wide rather than per instance; it starts as an
        /// empty string.
        /// </summary>
        private static string limitString = string.Empty;

        /// <summary>
        /// Every property here follows one pattern: its name is identical to the OperatorLimit
        /// member it reads. When adding a permission, keep the two names paired. Copying a line and
        /// forgetting to change the argument compiles fine but silently checks the wrong
        /// permission.
        /// </summary>
        public static bool LIMIT_COUPON_TRACKS_PRINT { get { return GetValue(OperatorLimit.LIMIT_COUPON_TRACKS_PRINT); } }
        public static bool LIMIT_COUPON_TRACKS_EXPORT { get { return GetValue(OperatorLimit.LIMIT_COUPON_TRACKS_EXPORT); } }
        public static bool LIMIT_COUPON_CONSUME_QUERY { get { return GetValue(OperatorLimit.LIMIT_COUPON_CONSUME_QUERY); } }
        public static bool LIMIT_COUPON_CONSUME_PRINT { get { return GetValue(OperatorLimit.LIMIT_COUPON_CONSUME_PRINT); } }
        public static bool LIMIT_COUPON_CONSUME_EXPORT { get { return GetValue(OperatorLimit.LIMIT_COUPON_CONSUME_EXPORT); } }
        /// <summary>
        /// Query, print and export are separate keys for each report group. A true QUERY flag says
        /// nothing about PRINT or EXPORT, so each action must be checked on its own.
        /// </summary>
        public static bool LIMIT_COUPON_STATISTICS_QUERY { get { return GetValue(OperatorLimit.LIMIT_COUPON_STATISTICS_QUERY); } }
        public static bool LIMIT_COUPON_STATISTICS_PRINT { get { return GetValue(OperatorLimit.LIMIT_COUPON_STATISTICS_PRINT); } }
        public static bool LIMIT_COUPON_STATISTICS_EXPORT { get { return GetValue(OperatorLimit.LIMIT_COUPON_STATISTICS_EXPORT); } }
        public static bool LIMIT_COUPON_BILL_QUERY { get { return GetValue(OperatorLimit.LIMIT_COUPON_BILL_QUERY); } }
        public static bool LIMIT_COUPON_BILL_PRINT { get { return GetValue(OperatorLimit.LIMIT_COUPON_BILL_PRINT); } }
        public static bool LIMIT_COUPON_BILL_EXPORT { get { return GetValue(OperatorLimit.LIMIT_COUPON_BILL_EXPORT); } }
        /// <summary>
        /// LIMIT_INI_COUPON and its _PRINT and _REPORT variants are independent keys. Reading a
        /// sub-action does not consult the parent flag here, so any dependency between them must be
        /// enforced by the caller.
        /// </summary>
        public static bool LIMIT_INI_COUPON { get { return GetValue(OperatorLimit.LIMIT_INI_COUPON); } }
        public static bool LIMIT_INI_COUPON_PRINT { get { return GetValue(OperatorLimit.LIMIT_INI_COUPON_PRINT); } }
        public static bool LIMIT_INI_COUPON_REPORT { get { return GetValue(OperatorLimit.LIMIT_INI_COUPON_REPORT); } }
        /// <summary>
        /// The TYPEINFO group splits view, add, modify, delete and stop into five separate flags.
        /// </summary>
        public static bool LIMIT_COUPON_TYPEINFO { get { return GetValue(OperatorLimit.LIMIT_COUPON_TYPEINFO); } }
        public static bool LIMIT_COUPON_TYPEINFO_ADD { get { return GetValue(OperatorLimit.LIMIT_COUPON_TYPEINFO_ADD); } }
        public static bool LIMIT_COUPON_TYPEINFO_MODIFY { get { return GetValue(OperatorLimit.LIMIT_COUPON_TYPEINFO_MODIFY); } }
        public static bool LIMIT_COUPON_TYPEINFO_DEL { get { return GetValue(OperatorLimit.LIMIT_COUPON_TYPEINFO_DEL); } }
        public static bool LIMIT_COUPON_TYPEINFO_STOP { get { return GetValue(OperatorLimit.LIMIT_COUPON_TYPEINFO_STOP); } }
        /// <summary>
        /// Its name lacks TYPEINFO even though the matching stop flag has it. Reference the name
        /// exactly as it stands.
        /// </summary>
        public static bool LIMIT_COUPON_UNSTOP { get { return GetValue(OperatorLimit.LIMIT_COUPON_UNSTOP); } }
        public static bool LIMIT_COUPON_PRINT { get { return GetValue(OperatorLimit.LIMIT_COUPON_PRINT); } }
        public static bool LIMIT_COUPON_EXPORT { get { return GetValue(OperatorLimit.LIMIT_COUPON_EXPORT); } }
        /// <summary>
        /// This is a different key from the LIMIT_POS_COUPON_* sub-flags further down. None of them
        /// is derived from it in this class.
        /// </summary>
        public static bool LIMIT_POS_COUPON { get { return GetValue(OperatorLimit.LIMIT_POS_COUPON); } }
        public static bool LIMIT_POS_COUPON_SETTLEACCOUNTS { get { return GetValue(OperatorLimit.LIMIT_POS_COUPON_SETTLEACCOUNTS); } }
        /// <summary>
        /// The IMPORT flag is read from its own key, even though it sits among the coupon flags.
        /// </summary>
        public static bool LIMIT_BASE_LANVATOCOMMODITY_IMPORT { get { return GetValue(OperatorLimit.LIMIT_BASE_LANVATOCOMMODITY_IMPORT); } }

        //品牌客预账
        public static bool LIMIT_LANVATO_ANTICIPATED_SEARCH { get { return GetValue(OperatorLimit.LIMIT_LANVATO_ANTICIPATED_SEARCH); } }
        /// <summary>
        /// The ANTICIPATED and PAYABLE groups each repeat the search/print/export split with
        /// distinct keys.
        /// </summary>
        public static bool LIMIT_LANVATO_ANTICIPATED_PRINT { get { return GetValue(OperatorLimit.LIMIT_LANVATO_ANTICIPATED_PRINT); } }
        public static bool LIMIT_LANVATO_ANTICIPATED_EXPORT { get { return GetValue(OperatorLimit.LIMIT_LANVATO_ANTICIPATED_EXPORT); } }
        //品牌应付
        public static bool LIMIT_LANVATO_PAYABLE_SEARCH { get { return GetValue(OperatorLimit.LIMIT_LANVATO_PAYABLE_SEARCH); } }
        public static bool LIMIT_LANVATO_PAYABLE_PRINT { get { return GetValue(OperatorLimit.LIMIT_LANVATO_PAYABLE_PRINT); } }
        public static bool LIMIT_LANVATO_PAYABLE_EXPORT { get { return GetValue(OperatorLimit.LIMIT_LANVATO_PAYABLE_EXPORT); } }
        //往来伙伴品牌客预账
        public static bool LIMIT_BTYPELANVATO_ANTICIPATED_SEARCH { get { return GetValue(OperatorLimit.LIMIT_BTYPELANVATO_ANTICIPATED_SEARCH); } }
        /// <summary>
        /// These BTYPELANVATO groups mirror the LANVATO groups with their own flags, so granting
        /// one group leaves the other unchanged.
        /// </summary>
        public static bool LIMIT_BTYPELANVATO_ANTICIPATED_PRINT { get { return GetValue(OperatorLimit.LIMIT_BTYPELANVATO_ANTICIPATED_PRINT); } }
        /// <summary>
        /// Changing one of these BTYPELANVATO lines must be mirrored in the LANVATO line it
        /// parallels if both are meant to stay in step.
        /// </summary>
        public static bool LIMIT_BTYPELANVATO_ANTICIPATED_EXPORT { get { return GetValue(OperatorLimit.LIMIT_BTYPELANVATO_ANTICIPATED_EXPORT); } }
        //往来伙伴品牌应付
        public static bool LIMIT_BTYPELANVATO_PAYABLE_SEARCH { get { return GetValue(OperatorLimit.LIMIT_BTYPELANVATO_PAYABLE_SEARCH); } }
        /// <summary>
        /// Unlike most groups, SEARCH is used here instead of QUERY. Keep the existing spelling
        /// when referring to it.
        /// </summary>
        public static bool LIMIT_BTYPELANVATO_PAYABLE_PRINT { get { return GetValue(OperatorLimit.LIMIT_BTYPELANVATO_PAYABLE_PRINT); } }
        public static bool LIMIT_BTYPELANVATO_PAYABLE_EXPORT { get { return GetValue(OperatorLimit.LIMIT_BTYPELANVATO_PAYABLE_EXPORT); } }


        //登记串号 
        public static bool LIMIT_STOCK_SERIALNUMBERS_SET { get { return GetValue(OperatorLimit.LIMIT_STOCK_SERIALNUMBERS_SET); } }
        //打印串号标签
        public static bool LIMIT_STOCK_SERIALNUMBERS_PRINT { get { return GetValue(OperatorLimit.LIMIT_STOCK_SERIALNUMBERS_PRINT); } }
        //打印串号标签 
        public static bool LIMIT_BILLHELP_SERIALNUMBERS_PRINT { get { return GetValue(OperatorLimit.LIMIT_BILLHELP_SERIALNUMBERS_PRINT); } }
        /// <summary>
        /// These POS coupon flags for out bills, sale-back bills and reports each read their own
        /// key.
        /// </summary>
        public static bool LIMIT_POS_COUPON_OUTBILL { get { return GetValue(OperatorLimit.LIMIT_POS_COUPON_OUTBILL); } }
        public static bool LIMIT_POS_COUPON_SALEBACKBILL { get { return GetValue(OperatorLimit.LIMIT_POS_COUPON_SALEBACKBILL); } }
        public static bool LIMIT_POS_COUPON_REPORT { get { return GetValue(OperatorLimit.LIMIT_POS_COUPON_REPORT); } }
        //门店订货查询
        public static bool LIMIT_COUPON_ALLOTBILLS_QUERY { get { return GetValue(OperatorLimit.LIMIT_COUPON_ALLOTBILLS_QUERY); } }
        //门店订货单价打印
        public static bool LIMIT_COUPON_ALLOTBILLS_PRINT { get { return GetValue(OperatorLimit.LIMIT_COUPON_ALLOTBILLS_PRINT); } }
        /// <summary>
        /// ALLOTBILLS export completes the query/print/export trio started above.
        /// </summary>
        public static bool LIMIT_COUPON_ALLOTBILLS_EXPORT { get { return GetValue(OperatorLimit.LIMIT_COUPON_ALLOTBILLS_EXPORT); } }
        /// <summary>
        /// This is the only ALLOTMODIFY key in this file.
        /// </summary>
        public static bool LIMIT_POS_ALLOTMODIFY_UPBILL { get { return GetValue(OperatorLimit.LIMIT_POS_ALLOTMODIFY_UPBILL); } }
        /// <summary>
        /// The WDSHOP keys use the spelling SYSC as written. Renaming a property would break every
        /// caller that reads it by name.
        /// </summary>
        public static bool LIMIT_WDSHOP_BTYPEINFO_SYSC { get { return GetValue(OperatorLimit.LIMIT_WDSHOP_BTYPEINFO_SYSC); } }
        public static bool LIMIT_WDSHOP_PREORDER_SYSC { get { return GetValue(OperatorLimit.LIMIT_WDSHOP_PREORDER_SYSC); } }
        /// <summary>
        /// Like the others, DOWNLOAD is a plain GetValue lookup; its result is never combined with
        /// the two SYSC flags above.
        /// </summary>
        public static bool LIMIT_WDSHOP_PTYPE_DOWNLOAD { get { return GetValue(OperatorLimit.LIMIT_WDSHOP_PTYPE_DOWNLOAD); } }

	}
}
