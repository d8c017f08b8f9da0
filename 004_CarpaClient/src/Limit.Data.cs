using Carpa.Collections;
using Galbenia.Windows.Common;
using CarpaServer.Common.Proxy;

namespace CarpaClient
{
    /// <summary>
    /// 操作员权限(客户端缓存 limit)：权限代码(OperatorLimit 的值) =&gt; 是否有权限
    /// </summary>
    public partial class Limit
    {
        public const string CacheName = "limit";

        static IHashObject data = new HashObject();

        public void SetData(object value)
        {
            if (!(value is IHashObject))
            {
                throw new System.Exception("不可预期的缓存值");
            }
            data = (IHashObject)value;
        }

        /// <summary>当前操作员是否有该权限</summary>
        public static bool GetValue(OperatorLimit limit)
        {
            return data.GetValue<bool>(((int)limit).ToString());
        }

        #region 下载单据的权限 (AppUtils.GetLoadBillLimit)
        public static bool LIMIT_LOAD_AUDITBILL_GATHERING_VCHTYPE
        {
            get { return GetValue(OperatorLimit.LIMIT_LOAD_AUDITBILL_GATHERING_VCHTYPE); }
        }
        public static bool LIMIT_LOAD_AUDITBILL_BUYBACK_VCHTYPE
        {
            get { return GetValue(OperatorLimit.LIMIT_LOAD_AUDITBILL_BUYBACK_VCHTYPE); }
        }
        public static bool LIMIT_LOAD_AUDITBILL_SALE_VCHTYPE
        {
            get { return GetValue(OperatorLimit.LIMIT_LOAD_AUDITBILL_SALE_VCHTYPE); }
        }
        public static bool LIMIT_LOAD_AUDITBILL_PRODUCE_VCHTYPE
        {
            get { return GetValue(OperatorLimit.LIMIT_LOAD_AUDITBILL_PRODUCE_VCHTYPE); }
        }
        public static bool LIMIT_LOAD_AUDITBILL_ALLOT_VCHTYPE
        {
            get { return GetValue(OperatorLimit.LIMIT_LOAD_AUDITBILL_ALLOT_VCHTYPE); }
        }
        public static bool LIMIT_LOAD_AUDITBILL_PRICE_ALLOT_VCHTYPE
        {
            get { return GetValue(OperatorLimit.LIMIT_LOAD_AUDITBILL_PRICE_ALLOT_VCHTYPE); }
        }
        public static bool LIMIT_LOAD_AUDITBILL_BUY_VCHTYPE
        {
            get { return GetValue(OperatorLimit.LIMIT_LOAD_AUDITBILL_BUY_VCHTYPE); }
        }
        public static bool LIMIT_LOAD_AUDITBILL_EXPENSE_VCHTYPE
        {
            get { return GetValue(OperatorLimit.LIMIT_LOAD_AUDITBILL_EXPENSE_VCHTYPE); }
        }
        public static bool LIMIT_LOAD_AUDITBILL_SALEBACK_VCHTYPE
        {
            get { return GetValue(OperatorLimit.LIMIT_LOAD_AUDITBILL_SALEBACK_VCHTYPE); }
        }
        public static bool LIMIT_LOAD_AUDITBILL_FIXED_BUY_VCHTYPE
        {
            get { return GetValue(OperatorLimit.LIMIT_LOAD_AUDITBILL_FIXED_BUY_VCHTYPE); }
        }
        public static bool LIMIT_LOAD_AUDITBILL_FIXED_SALE_VCHTYPE
        {
            get { return GetValue(OperatorLimit.LIMIT_LOAD_AUDITBILL_FIXED_SALE_VCHTYPE); }
        }
        public static bool LIMIT_LOAD_AUDITBILL_CHANGE_PRICE_VCHTYPE
        {
            get { return GetValue(OperatorLimit.LIMIT_LOAD_AUDITBILL_CHANGE_PRICE_VCHTYPE); }
        }
        public static bool LIMIT_LOAD_AUDITBILL_OTHER_INCOME_VCHTYPE
        {
            get { return GetValue(OperatorLimit.LIMIT_LOAD_AUDITBILL_OTHER_INCOME_VCHTYPE); }
        }
        public static bool LIMIT_LOAD_AUDITBILL_PAYMENT_VCHTYPE
        {
            get { return GetValue(OperatorLimit.LIMIT_LOAD_AUDITBILL_PAYMENT_VCHTYPE); }
        }
        public static bool LIMIT_LOAD_AUDITBILL_FIXED_DEPRECIATION_VCHTYPE
        {
            get { return GetValue(OperatorLimit.LIMIT_LOAD_AUDITBILL_FIXED_DEPRECIATION_VCHTYPE); }
        }
        public static bool LIMIT_LOAD_AUDITBILL_PUTMONEY_ADD_VCHTYPE
        {
            get { return GetValue(OperatorLimit.LIMIT_LOAD_AUDITBILL_PUTMONEY_ADD_VCHTYPE); }
        }
        public static bool LIMIT_LOAD_AUDITBILL_PUTMONEY_REDUCE_VCHTYPE
        {
            get { return GetValue(OperatorLimit.LIMIT_LOAD_AUDITBILL_PUTMONEY_REDUCE_VCHTYPE); }
        }
        public static bool LIMIT_LOAD_AUDITBILL_MONEY_CHANGE_VCHTYPE
        {
            get { return GetValue(OperatorLimit.LIMIT_LOAD_AUDITBILL_MONEY_CHANGE_VCHTYPE); }
        }
        public static bool LIMIT_LOAD_AUDITBILL_GETMONEY_REDUCE_VCHTYPE
        {
            get { return GetValue(OperatorLimit.LIMIT_LOAD_AUDITBILL_GETMONEY_REDUCE_VCHTYPE); }
        }
        public static bool LIMIT_LOAD_AUDITBILL_GETMONEY_ADD_VCHTYPE
        {
            get { return GetValue(OperatorLimit.LIMIT_LOAD_AUDITBILL_GETMONEY_ADD_VCHTYPE); }
        }
        public static bool LIMIT_LOAD_AUDITBILL_RETAILSALE_VCHTYPE
        {
            get { return GetValue(OperatorLimit.LIMIT_LOAD_AUDITBILL_RETAILSALE_VCHTYPE); }
        }
        public static bool LIMIT_LOAD_AUDITBILL_LOSE_VCHTYPE
        {
            get { return GetValue(OperatorLimit.LIMIT_LOAD_AUDITBILL_LOSE_VCHTYPE); }
        }
        public static bool LIMIT_LOAD_AUDITBILL_GET_VCHTYPE
        {
            get { return GetValue(OperatorLimit.LIMIT_LOAD_AUDITBILL_GET_VCHTYPE); }
        }
        public static bool LIMIT_LOAD_AUDITBILL_GIVE_VCHTYPE
        {
            get { return GetValue(OperatorLimit.LIMIT_LOAD_AUDITBILL_GIVE_VCHTYPE); }
        }
        public static bool LIMIT_LOAD_AUDITBILL_COMMISSION_SALE_SEND_VCHTYPE
        {
            get { return GetValue(OperatorLimit.LIMIT_LOAD_AUDITBILL_COMMISSION_SALE_SEND_VCHTYPE); }
        }
        public static bool LIMIT_LOAD_AUDITBILL_COMMISSION_SALE_GATHERING_VCHTYPE
        {
            get { return GetValue(OperatorLimit.LIMIT_LOAD_AUDITBILL_COMMISSION_SALE_GATHERING_VCHTYPE); }
        }
        public static bool LIMIT_LOAD_AUDITBILL_COMMISSION_SALE_BACK_VCHTYPE
        {
            get { return GetValue(OperatorLimit.LIMIT_LOAD_AUDITBILL_COMMISSION_SALE_BACK_VCHTYPE); }
        }
        public static bool LIMIT_LOAD_AUDITBILL_COMMISSION_SALE_CHANGE_PRICE_VCHTYPE
        {
            get { return GetValue(OperatorLimit.LIMIT_LOAD_AUDITBILL_COMMISSION_SALE_CHANGE_PRICE_VCHTYPE); }
        }
        public static bool LIMIT_LOAD_AUDITBILL_COMMISSION_BUY_SEND_VCHTYPE
        {
            get { return GetValue(OperatorLimit.LIMIT_LOAD_AUDITBILL_COMMISSION_BUY_SEND_VCHTYPE); }
        }
        public static bool LIMIT_LOAD_AUDITBILL_COMMISSION_BUY_GATHERING_VCHTYPE
        {
            get { return GetValue(OperatorLimit.LIMIT_LOAD_AUDITBILL_COMMISSION_BUY_GATHERING_VCHTYPE); }
        }
        public static bool LIMIT_LOAD_AUDITBILL_COMMISSION_BUY_BACK_VCHTYPE
        {
            get { return GetValue(OperatorLimit.LIMIT_LOAD_AUDITBILL_COMMISSION_BUY_BACK_VCHTYPE); }
        }
        public static bool LIMIT_LOAD_AUDITBILL_COMMISSION_BUY_CHANGE_PRICE_VCHTYPE
        {
            get { return GetValue(OperatorLimit.LIMIT_LOAD_AUDITBILL_COMMISSION_BUY_CHANGE_PRICE_VCHTYPE); }
        }
        public static bool LIMIT_OTHERINBILLL_VCHTYPE_LOAD
        {
            get { return GetValue(OperatorLimit.LIMIT_OTHERINBILLL_VCHTYPE_LOAD); }
        }
        public static bool LIMIT_OTHEROUTBILL_VCHTYPE_LOAD
        {
            get { return GetValue(OperatorLimit.LIMIT_OTHEROUTBILL_VCHTYPE_LOAD); }
        }
        public static bool LIMIT_SERIALEDIVILL_VCHTYPE_LOAD
        {
            get { return GetValue(OperatorLimit.LIMIT_SERIALEDIVILL_VCHTYPE_LOAD); }
        }
        #endregion

        #region 其他页面读取的权限
        public static bool BTYPE_SALE_ORDER_DISTRIBUTING_EXPORT
        {
            get { return GetValue(OperatorLimit.BTYPE_SALE_ORDER_DISTRIBUTING_EXPORT); }
        }
        public static bool BTYPE_SALE_ORDER_DISTRIBUTING_PRINT
        {
            get { return GetValue(OperatorLimit.BTYPE_SALE_ORDER_DISTRIBUTING_PRINT); }
        }
        public static bool LIMIT_ADVANTAGE_VCHPASS
        {
            get { return GetValue(OperatorLimit.LIMIT_ADVANTAGE_VCHPASS); }
        }
        public static bool LIMIT_ALLINPAYSET_EDIT
        {
            get { return GetValue(OperatorLimit.LIMIT_ALLINPAYSET_EDIT); }
        }
        public static bool LIMIT_ALLOT_VCHPASS
        {
            get { return GetValue(OperatorLimit.LIMIT_ALLOT_VCHPASS); }
        }
        public static bool LIMIT_AREA_EXPENSE_QUERY_EXPORT
        {
            get { return GetValue(OperatorLimit.LIMIT_AREA_EXPENSE_QUERY_EXPORT); }
        }
        public static bool LIMIT_ASSET_SEARCH_EXPORT
        {
            get { return GetValue(OperatorLimit.LIMIT_ASSET_SEARCH_EXPORT); }
        }
        public static bool LIMIT_BANK_BASE
        {
            get { return GetValue(OperatorLimit.LIMIT_BANK_BASE); }
        }
        public static bool LIMIT_BANK_BASE_ADDNEW
        {
            get { return GetValue(OperatorLimit.LIMIT_BANK_BASE_ADDNEW); }
        }
        public static bool LIMIT_BANK_BASE_ADDSORT
        {
            get { return GetValue(OperatorLimit.LIMIT_BANK_BASE_ADDSORT); }
        }
        public static bool LIMIT_BANK_BASE_DELETE
        {
            get { return GetValue(OperatorLimit.LIMIT_BANK_BASE_DELETE); }
        }
        public static bool LIMIT_BANK_BASE_EDIT
        {
            get { return GetValue(OperatorLimit.LIMIT_BANK_BASE_EDIT); }
        }
        public static bool LIMIT_BANK_BASE_PRINT
        {
            get { return GetValue(OperatorLimit.LIMIT_BANK_BASE_PRINT); }
        }
        public static bool LIMIT_BANK_BASE_STOP
        {
            get { return GetValue(OperatorLimit.LIMIT_BANK_BASE_STOP); }
        }
        public static bool LIMIT_BRAND_YWFX_QUERY_EXPORT
        {
            get { return GetValue(OperatorLimit.LIMIT_BRAND_YWFX_QUERY_EXPORT); }
        }
        public static bool LIMIT_BRAND_YWFX_QUERY_PRINT
        {
            get { return GetValue(OperatorLimit.LIMIT_BRAND_YWFX_QUERY_PRINT); }
        }
        public static bool LIMIT_BTYPE_ANALYSE_QUERY_EXPORT
        {
            get { return GetValue(OperatorLimit.LIMIT_BTYPE_ANALYSE_QUERY_EXPORT); }
        }
        public static bool LIMIT_BTYPE_ANALYSE_QUERY_PRINT
        {
            get { return GetValue(OperatorLimit.LIMIT_BTYPE_ANALYSE_QUERY_PRINT); }
        }
        public static bool LIMIT_BTYPE_DWFYBB_EXPORT
        {
            get { return GetValue(OperatorLimit.LIMIT_BTYPE_DWFYBB_EXPORT); }
        }
        public static bool LIMIT_BTYPE_SALE_SUM_QUERY_PRINT
        {
            get { return GetValue(OperatorLimit.LIMIT_BTYPE_SALE_SUM_QUERY_PRINT); }
        }
        public static bool LIMIT_BUY_BACK_VCHPASS
        {
            get { return GetValue(OperatorLimit.LIMIT_BUY_BACK_VCHPASS); }
        }
        public static bool LIMIT_BUY_VCHPASS
        {
            get { return GetValue(OperatorLimit.LIMIT_BUY_VCHPASS); }
        }
        public static bool LIMIT_BUY_WKP_VOICEBILL_QUERY_EXPORT
        {
            get { return GetValue(OperatorLimit.LIMIT_BUY_WKP_VOICEBILL_QUERY_EXPORT); }
        }
        public static bool LIMIT_BUY_WKP_VOICEBILL_QUERY_PRINT
        {
            get { return GetValue(OperatorLimit.LIMIT_BUY_WKP_VOICEBILL_QUERY_PRINT); }
        }
        public static bool LIMIT_BUYSHAREFEEBILL_QUERY_EXPORT
        {
            get { return GetValue(OperatorLimit.LIMIT_BUYSHAREFEEBILL_QUERY_EXPORT); }
        }
        public static bool LIMIT_BUYSHAREFEEBILL_QUERY_PRINT
        {
            get { return GetValue(OperatorLimit.LIMIT_BUYSHAREFEEBILL_QUERY_PRINT); }
        }
        public static bool LIMIT_CASH_BANK_SEARCH_EXPORT
        {
            get { return GetValue(OperatorLimit.LIMIT_CASH_BANK_SEARCH_EXPORT); }
        }
        public static bool LIMIT_CASHBANKCOMB_EXPORT
        {
            get { return GetValue(OperatorLimit.LIMIT_CASHBANKCOMB_EXPORT); }
        }
        public static bool LIMIT_CASHBANKCOMB_PRINT
        {
            get { return GetValue(OperatorLimit.LIMIT_CASHBANKCOMB_PRINT); }
        }
        public static bool LIMIT_CHANGE_PRICE_VCHPASS
        {
            get { return GetValue(OperatorLimit.LIMIT_CHANGE_PRICE_VCHPASS); }
        }
        public static bool LIMIT_CHECKCOSTPRICE
        {
            get { return GetValue(OperatorLimit.LIMIT_CHECKCOSTPRICE); }
        }
        public static bool LIMIT_CLIENT_BASE
        {
            get { return GetValue(OperatorLimit.LIMIT_CLIENT_BASE); }
        }
        public static bool LIMIT_CLIENT_BASE_ADDNEW
        {
            get { return GetValue(OperatorLimit.LIMIT_CLIENT_BASE_ADDNEW); }
        }
        public static bool LIMIT_CLIENT_BASE_ADDSORT
        {
            get { return GetValue(OperatorLimit.LIMIT_CLIENT_BASE_ADDSORT); }
        }
        public static bool LIMIT_CLIENT_BASE_DELETE
        {
            get { return GetValue(OperatorLimit.LIMIT_CLIENT_BASE_DELETE); }
        }
        public static bool LIMIT_CLIENT_BASE_EDIT
        {
            get { return GetValue(OperatorLimit.LIMIT_CLIENT_BASE_EDIT); }
        }
        public static bool LIMIT_CLIENT_BASE_PRINT
        {
            get { return GetValue(OperatorLimit.LIMIT_CLIENT_BASE_PRINT); }
        }
        public static bool LIMIT_CLIENT_BASE_STOP
        {
            get { return GetValue(OperatorLimit.LIMIT_CLIENT_BASE_STOP); }
        }
        public static bool LIMIT_CO_INFO
        {
            get { return GetValue(OperatorLimit.LIMIT_CO_INFO); }
        }
        public static bool LIMIT_COMBINATION_SALEORDERBILL_EXPORT
        {
            get { return GetValue(OperatorLimit.LIMIT_COMBINATION_SALEORDERBILL_EXPORT); }
        }
        public static bool LIMIT_COMBINATION_SALEORDERBILL_PRINT
        {
            get { return GetValue(OperatorLimit.LIMIT_COMBINATION_SALEORDERBILL_PRINT); }
        }
        public static bool LIMIT_COMMISSION_BUY_BACK_VCHPASS
        {
            get { return GetValue(OperatorLimit.LIMIT_COMMISSION_BUY_BACK_VCHPASS); }
        }
        public static bool LIMIT_COMMISSION_BUY_CHANGE_PRICE_VCHPASS
        {
            get { return GetValue(OperatorLimit.LIMIT_COMMISSION_BUY_CHANGE_PRICE_VCHPASS); }
        }
        public static bool LIMIT_COMMISSION_BUY_GATHERING_VCHPASS
        {
            get { return GetValue(OperatorLimit.LIMIT_COMMISSION_BUY_GATHERING_VCHPASS); }
        }
        public static bool LIMIT_COMMISSION_BUY_SEND_VCHPASS
        {
            get { return GetValue(OperatorLimit.LIMIT_COMMISSION_BUY_SEND_VCHPASS); }
        }
        public static bool LIMIT_COMMISSION_SALE_BACK_VCHPASS
        {
            get { return GetValue(OperatorLimit.LIMIT_COMMISSION_SALE_BACK_VCHPASS); }
        }
        public static bool LIMIT_COMMISSION_SALE_CHANGE_PRICE_VCHPASS
        {
            get { return GetValue(OperatorLimit.LIMIT_COMMISSION_SALE_CHANGE_PRICE_VCHPASS); }
        }
        public static bool LIMIT_COMMISSION_SALE_GATHERING_VCHPASS
        {
            get { return GetValue(OperatorLimit.LIMIT_COMMISSION_SALE_GATHERING_VCHPASS); }
        }
        public static bool LIMIT_COMMISSION_SALE_SEND_VCHPASS
        {
            get { return GetValue(OperatorLimit.LIMIT_COMMISSION_SALE_SEND_VCHPASS); }
        }
        public static bool LIMIT_COMMISSION_STOCK_ST_START
        {
            get { return GetValue(OperatorLimit.LIMIT_COMMISSION_STOCK_ST_START); }
        }
        public static bool LIMIT_COMMISSION_STOCK_ST_START_PRINT
        {
            get { return GetValue(OperatorLimit.LIMIT_COMMISSION_STOCK_ST_START_PRINT); }
        }
        public static bool LIMIT_COMMISSION_STOCK_WT_START
        {
            get { return GetValue(OperatorLimit.LIMIT_COMMISSION_STOCK_WT_START); }
        }
        public static bool LIMIT_COMMISSION_STOCK_WT_START_PRINT
        {
            get { return GetValue(OperatorLimit.LIMIT_COMMISSION_STOCK_WT_START_PRINT); }
        }
        public static bool LIMIT_COUPON_STATISTICS_DETAIL_EXPORT
        {
            get { return GetValue(OperatorLimit.LIMIT_COUPON_STATISTICS_DETAIL_EXPORT); }
        }
        public static bool LIMIT_COUPON_STATISTICS_DETAIL_PRINT
        {
            get { return GetValue(OperatorLimit.LIMIT_COUPON_STATISTICS_DETAIL_PRINT); }
        }
        public static bool LIMIT_COUPON_STYPE_ALLOT_CK_QUERY_EXPORT
        {
            get { return GetValue(OperatorLimit.LIMIT_COUPON_STYPE_ALLOT_CK_QUERY_EXPORT); }
        }
        public static bool LIMIT_COUPON_STYPE_ALLOT_CK_QUERY_PRINT
        {
            get { return GetValue(OperatorLimit.LIMIT_COUPON_STYPE_ALLOT_CK_QUERY_PRINT); }
        }
        public static bool LIMIT_COUPON_STYPE_ALLOT_RK_QUERY_EXPORT
        {
            get { return GetValue(OperatorLimit.LIMIT_COUPON_STYPE_ALLOT_RK_QUERY_EXPORT); }
        }
        public static bool LIMIT_COUPON_STYPE_ALLOT_RK_QUERY_PRINT
        {
            get { return GetValue(OperatorLimit.LIMIT_COUPON_STYPE_ALLOT_RK_QUERY_PRINT); }
        }
        public static bool LIMIT_CRM_CLIENT_MANAGE_PRINT
        {
            get { return GetValue(OperatorLimit.LIMIT_CRM_CLIENT_MANAGE_PRINT); }
        }
        public static bool LIMIT_CRM_LINKMAN_MANAGE_PRINT
        {
            get { return GetValue(OperatorLimit.LIMIT_CRM_LINKMAN_MANAGE_PRINT); }
        }
        public static bool LIMIT_CUSTOMCOLUMN_COPYALL
        {
            get { return GetValue(OperatorLimit.LIMIT_CUSTOMCOLUMN_COPYALL); }
        }
        public static bool LIMIT_CUSTOMCOLUMN_USEALLOPERATOR
        {
            get { return GetValue(OperatorLimit.LIMIT_CUSTOMCOLUMN_USEALLOPERATOR); }
        }
        public static bool LIMIT_DEFAULT_SALEPRICE1
        {
            get { return GetValue(OperatorLimit.LIMIT_DEFAULT_SALEPRICE1); }
        }
        public static bool LIMIT_DEFAULT_SALEPRICE2
        {
            get { return GetValue(OperatorLimit.LIMIT_DEFAULT_SALEPRICE2); }
        }
        public static bool LIMIT_DEFAULT_SALEPRICE3
        {
            get { return GetValue(OperatorLimit.LIMIT_DEFAULT_SALEPRICE3); }
        }
        public static bool LIMIT_DEFAULT_SALEPRICE4
        {
            get { return GetValue(OperatorLimit.LIMIT_DEFAULT_SALEPRICE4); }
        }
        public static bool LIMIT_DEP_SALE_SORT_EXPORT
        {
            get { return GetValue(OperatorLimit.LIMIT_DEP_SALE_SORT_EXPORT); }
        }
        public static bool LIMIT_DEP_SALE_SORT_PRINT
        {
            get { return GetValue(OperatorLimit.LIMIT_DEP_SALE_SORT_PRINT); }
        }
        public static bool LIMIT_DEPARTMENT_BUYQUERY_EXPORT
        {
            get { return GetValue(OperatorLimit.LIMIT_DEPARTMENT_BUYQUERY_EXPORT); }
        }
        public static bool LIMIT_DEPARTMENT_BUYQUERY_PRINT
        {
            get { return GetValue(OperatorLimit.LIMIT_DEPARTMENT_BUYQUERY_PRINT); }
        }
        public static bool LIMIT_DEPARTMENT_EXPENSE_QUERY_EXPORT
        {
            get { return GetValue(OperatorLimit.LIMIT_DEPARTMENT_EXPENSE_QUERY_EXPORT); }
        }
        public static bool LIMIT_DEPARTMENT_EXPENSE_QUERY_PRINT
        {
            get { return GetValue(OperatorLimit.LIMIT_DEPARTMENT_EXPENSE_QUERY_PRINT); }
        }
        public static bool LIMIT_DEPARTMENT_SALE_DIST_EXPORT
        {
            get { return GetValue(OperatorLimit.LIMIT_DEPARTMENT_SALE_DIST_EXPORT); }
        }
        public static bool LIMIT_DEPARTMENT_SALE_DIST_PRINT
        {
            get { return GetValue(OperatorLimit.LIMIT_DEPARTMENT_SALE_DIST_PRINT); }
        }
        public static bool LIMIT_DEPARTMENT_SYBQUERY_EXPORT
        {
            get { return GetValue(OperatorLimit.LIMIT_DEPARTMENT_SYBQUERY_EXPORT); }
        }
        public static bool LIMIT_DEPARTMENT_SYBQUERY_PRINT
        {
            get { return GetValue(OperatorLimit.LIMIT_DEPARTMENT_SYBQUERY_PRINT); }
        }
        public static bool LIMIT_DRAFTREADONLY
        {
            get { return GetValue(OperatorLimit.LIMIT_DRAFTREADONLY); }
        }
        public static bool LIMIT_DTYPE_SALE_INFO_QUERY_PRINT
        {
            get { return GetValue(OperatorLimit.LIMIT_DTYPE_SALE_INFO_QUERY_PRINT); }
        }
        public static bool LIMIT_EMPINC_QUERY_EXPORT
        {
            get { return GetValue(OperatorLimit.LIMIT_EMPINC_QUERY_EXPORT); }
        }
        public static bool LIMIT_EMPLOYEE_BASE
        {
            get { return GetValue(OperatorLimit.LIMIT_EMPLOYEE_BASE); }
        }
        public static bool LIMIT_EMPLOYEE_BASE_ADDNEW
        {
            get { return GetValue(OperatorLimit.LIMIT_EMPLOYEE_BASE_ADDNEW); }
        }
        public static bool LIMIT_EMPLOYEE_BASE_ADDSORT
        {
            get { return GetValue(OperatorLimit.LIMIT_EMPLOYEE_BASE_ADDSORT); }
        }
        public static bool LIMIT_EMPLOYEE_BASE_DELETE
        {
            get { return GetValue(OperatorLimit.LIMIT_EMPLOYEE_BASE_DELETE); }
        }
        public static bool LIMIT_EMPLOYEE_BASE_EDIT
        {
            get { return GetValue(OperatorLimit.LIMIT_EMPLOYEE_BASE_EDIT); }
        }
        public static bool LIMIT_EMPLOYEE_BASE_PRINT
        {
            get { return GetValue(OperatorLimit.LIMIT_EMPLOYEE_BASE_PRINT); }
        }
        public static bool LIMIT_EMPLOYEE_BASE_STOP
        {
            get { return GetValue(OperatorLimit.LIMIT_EMPLOYEE_BASE_STOP); }
        }
        public static bool LIMIT_ERP_GETGOODS_BILL
        {
            get { return GetValue(OperatorLimit.LIMIT_ERP_GETGOODS_BILL); }
        }
        public static bool LIMIT_ERP_GETGOODS_BILL_DEL
        {
            get { return GetValue(OperatorLimit.LIMIT_ERP_GETGOODS_BILL_DEL); }
        }
        public static bool LIMIT_ERP_GETGOODS_BILL_EDIT
        {
            get { return GetValue(OperatorLimit.LIMIT_ERP_GETGOODS_BILL_EDIT); }
        }
        public static bool LIMIT_ERP_GETGOODS_BILL_EXPORT
        {
            get { return GetValue(OperatorLimit.LIMIT_ERP_GETGOODS_BILL_EXPORT); }
        }
        public static bool LIMIT_ERP_GETGOODS_BILL_LOAD
        {
            get { return GetValue(OperatorLimit.LIMIT_ERP_GETGOODS_BILL_LOAD); }
        }
        public static bool LIMIT_ERP_GETGOODS_BILL_PRINT
        {
            get { return GetValue(OperatorLimit.LIMIT_ERP_GETGOODS_BILL_PRINT); }
        }
        public static bool LIMIT_ERP_POS_TRANS_BACK_BILL_PASS
        {
            get { return GetValue(OperatorLimit.LIMIT_ERP_POS_TRANS_BACK_BILL_PASS); }
        }
        public static bool LIMIT_ERP_POS_TRANS_BACK_BILL_QUERY
        {
            get { return GetValue(OperatorLimit.LIMIT_ERP_POS_TRANS_BACK_BILL_QUERY); }
        }
        public static bool LIMIT_ERP_POS_TRANS_BILL_QUERY
        {
            get { return GetValue(OperatorLimit.LIMIT_ERP_POS_TRANS_BILL_QUERY); }
        }
        public static bool LIMIT_ERP_POS_TRANS_CHECK_BILL_LOAD
        {
            get { return GetValue(OperatorLimit.LIMIT_ERP_POS_TRANS_CHECK_BILL_LOAD); }
        }
        public static bool LIMIT_ERP_POS_TRANS_CHECK_BILL_PASS
        {
            get { return GetValue(OperatorLimit.LIMIT_ERP_POS_TRANS_CHECK_BILL_PASS); }
        }
        public static bool LIMIT_ERP_POS_TRANS_PTYPE_QUERY_EXPORT
        {
            get { return GetValue(OperatorLimit.LIMIT_ERP_POS_TRANS_PTYPE_QUERY_EXPORT); }
        }
        public static bool LIMIT_ERP_POS_TRANS_PTYPE_QUERY_PRINT
        {
            get { return GetValue(OperatorLimit.LIMIT_ERP_POS_TRANS_PTYPE_QUERY_PRINT); }
        }
        public static bool LIMIT_ESALEPREFER_STAT_QUERY_PRINT
        {
            get { return GetValue(OperatorLimit.LIMIT_ESALEPREFER_STAT_QUERY_PRINT); }
        }
        public static bool LIMIT_ETYPE_SALE_INFO_QUERY_PRINT
        {
            get { return GetValue(OperatorLimit.LIMIT_ETYPE_SALE_INFO_QUERY_PRINT); }
        }
        public static bool LIMIT_EXPENSE
        {
            get { return GetValue(OperatorLimit.LIMIT_EXPENSE); }
        }
        public static bool LIMIT_EXPENSE_ALLOCATE_SEARCH_EXPORT
        {
            get { return GetValue(OperatorLimit.LIMIT_EXPENSE_ALLOCATE_SEARCH_EXPORT); }
        }
        public static bool LIMIT_EXPENSE_ALLOCATE_VCHPASS
        {
            get { return GetValue(OperatorLimit.LIMIT_EXPENSE_ALLOCATE_VCHPASS); }
        }
        public static bool LIMIT_EXPENSE_BASE
        {
            get { return GetValue(OperatorLimit.LIMIT_EXPENSE_BASE); }
        }
        public static bool LIMIT_EXPENSE_BASE_ADDNEW
        {
            get { return GetValue(OperatorLimit.LIMIT_EXPENSE_BASE_ADDNEW); }
        }
        public static bool LIMIT_EXPENSE_BASE_ADDSORT
        {
            get { return GetValue(OperatorLimit.LIMIT_EXPENSE_BASE_ADDSORT); }
        }
        public static bool LIMIT_EXPENSE_BASE_DELETE
        {
            get { return GetValue(OperatorLimit.LIMIT_EXPENSE_BASE_DELETE); }
        }
        public static bool LIMIT_EXPENSE_BASE_EDIT
        {
            get { return GetValue(OperatorLimit.LIMIT_EXPENSE_BASE_EDIT); }
        }
        public static bool LIMIT_EXPENSE_BASE_PRINT
        {
            get { return GetValue(OperatorLimit.LIMIT_EXPENSE_BASE_PRINT); }
        }
        public static bool LIMIT_EXPENSE_BASE_STOP
        {
            get { return GetValue(OperatorLimit.LIMIT_EXPENSE_BASE_STOP); }
        }
        public static bool LIMIT_EXPENSE_COMPANYBRANDDETAILS_EXPORT
        {
            get { return GetValue(OperatorLimit.LIMIT_EXPENSE_COMPANYBRANDDETAILS_EXPORT); }
        }
        public static bool LIMIT_EXPENSE_COMPANYBRANDDETAILS_PRINT
        {
            get { return GetValue(OperatorLimit.LIMIT_EXPENSE_COMPANYBRANDDETAILS_PRINT); }
        }
        public static bool LIMIT_EXPENSE_COMPANYBRANDDETAILS_QUERY
        {
            get { return GetValue(OperatorLimit.LIMIT_EXPENSE_COMPANYBRANDDETAILS_QUERY); }
        }
        public static bool LIMIT_EXPENSE_COMPANYBRAND_EXPORT
        {
            get { return GetValue(OperatorLimit.LIMIT_EXPENSE_COMPANYBRAND_EXPORT); }
        }
        public static bool LIMIT_EXPENSE_COMPANYBRAND_PRINT
        {
            get { return GetValue(OperatorLimit.LIMIT_EXPENSE_COMPANYBRAND_PRINT); }
        }
        public static bool LIMIT_BTYPE_GHS_SHENG
        {
            get { return GetValue(OperatorLimit.LIMIT_BTYPE_GHS_SHENG); }
        }
        public static bool LIMIT_BTYPE_GHS_SHI
        {
            get { return GetValue(OperatorLimit.LIMIT_BTYPE_GHS_SHI); }
        }
        public static bool LIMIT_BTYPE_GHS_XIAN
        {
            get { return GetValue(OperatorLimit.LIMIT_BTYPE_GHS_XIAN); }
        }
        public static bool LIMIT_EXPENSE_EMPLOYEE_SEARCH_EXPORT
        {
            get { return GetValue(OperatorLimit.LIMIT_EXPENSE_EMPLOYEE_SEARCH_EXPORT); }
        }
        public static bool LIMIT_EXPENSE_HAPPEN_VCHPASS
        {
            get { return GetValue(OperatorLimit.LIMIT_EXPENSE_HAPPEN_VCHPASS); }
        }
        public static bool LIMIT_EXPENSE_SEARCH_EXPORT
        {
            get { return GetValue(OperatorLimit.LIMIT_EXPENSE_SEARCH_EXPORT); }
        }
        public static bool LIMIT_EXPENSE_VCHPASS
        {
            get { return GetValue(OperatorLimit.LIMIT_EXPENSE_VCHPASS); }
        }
        public static bool LIMIT_EXPRESS_MANAGE_ADD
        {
            get { return GetValue(OperatorLimit.LIMIT_EXPRESS_MANAGE_ADD); }
        }
        public static bool LIMIT_EXPRESS_MANAGE_DEL
        {
            get { return GetValue(OperatorLimit.LIMIT_EXPRESS_MANAGE_DEL); }
        }
        public static bool LIMIT_EXPRESS_MANAGE_EXPORT
        {
            get { return GetValue(OperatorLimit.LIMIT_EXPRESS_MANAGE_EXPORT); }
        }
        public static bool LIMIT_EXPRESS_MANAGE_MOD
        {
            get { return GetValue(OperatorLimit.LIMIT_EXPRESS_MANAGE_MOD); }
        }
        public static bool LIMIT_EXPRESS_MANAGE_PRINT
        {
            get { return GetValue(OperatorLimit.LIMIT_EXPRESS_MANAGE_PRINT); }
        }
        public static bool LIMIT_FIXED_BASE
        {
            get { return GetValue(OperatorLimit.LIMIT_FIXED_BASE); }
        }
        public static bool LIMIT_FIXED_BASE_ADDNEW
        {
            get { return GetValue(OperatorLimit.LIMIT_FIXED_BASE_ADDNEW); }
        }
        public static bool LIMIT_FIXED_BASE_ADDSORT
        {
            get { return GetValue(OperatorLimit.LIMIT_FIXED_BASE_ADDSORT); }
        }
        public static bool LIMIT_FIXED_BASE_DELETE
        {
            get { return GetValue(OperatorLimit.LIMIT_FIXED_BASE_DELETE); }
        }
        public static bool LIMIT_FIXED_BASE_EDIT
        {
            get { return GetValue(OperatorLimit.LIMIT_FIXED_BASE_EDIT); }
        }
        public static bool LIMIT_FIXED_BASE_PRINT
        {
            get { return GetValue(OperatorLimit.LIMIT_FIXED_BASE_PRINT); }
        }
        public static bool LIMIT_FIXED_BASE_STOP
        {
            get { return GetValue(OperatorLimit.LIMIT_FIXED_BASE_STOP); }
        }
        public static bool LIMIT_FIXED_BUY_VCHPASS
        {
            get { return GetValue(OperatorLimit.LIMIT_FIXED_BUY_VCHPASS); }
        }
        public static bool LIMIT_FIXED_DEPRECIATION_VCHPASS
        {
            get { return GetValue(OperatorLimit.LIMIT_FIXED_DEPRECIATION_VCHPASS); }
        }
        public static bool LIMIT_FIXED_SALE_VCHPASS
        {
            get { return GetValue(OperatorLimit.LIMIT_FIXED_SALE_VCHPASS); }
        }
        public static bool LIMIT_GATHERING_ADD_VCHPASS
        {
            get { return GetValue(OperatorLimit.LIMIT_GATHERING_ADD_VCHPASS); }
        }
        public static bool LIMIT_GATHERING_REDUCE_VCHPASS
        {
            get { return GetValue(OperatorLimit.LIMIT_GATHERING_REDUCE_VCHPASS); }
        }
        public static bool LIMIT_GATHERING_VCHPASS
        {
            get { return GetValue(OperatorLimit.LIMIT_GATHERING_VCHPASS); }
        }
        public static bool LIMIT_GET_VCHPASS
        {
            get { return GetValue(OperatorLimit.LIMIT_GET_VCHPASS); }
        }
        public static bool LIMIT_GIVE_VCHPASS
        {
            get { return GetValue(OperatorLimit.LIMIT_GIVE_VCHPASS); }
        }
        public static bool LIMIT_GIVEME_VCHPASS
        {
            get { return GetValue(OperatorLimit.LIMIT_GIVEME_VCHPASS); }
        }
        public static bool LIMIT_GOODS_BASE
        {
            get { return GetValue(OperatorLimit.LIMIT_GOODS_BASE); }
        }
        public static bool LIMIT_GOODS_BASE_DELETE
        {
            get { return GetValue(OperatorLimit.LIMIT_GOODS_BASE_DELETE); }
        }
        public static bool LIMIT_GOODS_BASE_EDIT
        {
            get { return GetValue(OperatorLimit.LIMIT_GOODS_BASE_EDIT); }
        }
        public static bool LIMIT_GOODS_BASE_PRINT
        {
            get { return GetValue(OperatorLimit.LIMIT_GOODS_BASE_PRINT); }
        }
        public static bool LIMIT_GOODS_BASE_STOP
        {
            get { return GetValue(OperatorLimit.LIMIT_GOODS_BASE_STOP); }
        }
        public static bool LIMIT_GOODS_COLLECT_SEARCH
        {
            get { return GetValue(OperatorLimit.LIMIT_GOODS_COLLECT_SEARCH); }
        }
        public static bool LIMIT_GOODS_DISTRIBUTING_SEARCH
        {
            get { return GetValue(OperatorLimit.LIMIT_GOODS_DISTRIBUTING_SEARCH); }
        }
        public static bool LIMIT_GOODSCATEGORY_SALE_STAT_EXPORT
        {
            get { return GetValue(OperatorLimit.LIMIT_GOODSCATEGORY_SALE_STAT_EXPORT); }
        }
        public static bool LIMIT_GOODSCATEGORY_SALE_STAT_PRINT
        {
            get { return GetValue(OperatorLimit.LIMIT_GOODSCATEGORY_SALE_STAT_PRINT); }
        }
        public static bool LIMIT_INCOME_BASE
        {
            get { return GetValue(OperatorLimit.LIMIT_INCOME_BASE); }
        }
        public static bool LIMIT_INCOME_BASE_ADDNEW
        {
            get { return GetValue(OperatorLimit.LIMIT_INCOME_BASE_ADDNEW); }
        }
        public static bool LIMIT_INCOME_BASE_ADDSORT
        {
            get { return GetValue(OperatorLimit.LIMIT_INCOME_BASE_ADDSORT); }
        }
        public static bool LIMIT_INCOME_BASE_DELETE
        {
            get { return GetValue(OperatorLimit.LIMIT_INCOME_BASE_DELETE); }
        }
        public static bool LIMIT_INCOME_BASE_EDIT
        {
            get { return GetValue(OperatorLimit.LIMIT_INCOME_BASE_EDIT); }
        }
        public static bool LIMIT_INCOME_BASE_PRINT
        {
            get { return GetValue(OperatorLimit.LIMIT_INCOME_BASE_PRINT); }
        }
        public static bool LIMIT_INCOME_BASE_STOP
        {
            get { return GetValue(OperatorLimit.LIMIT_INCOME_BASE_STOP); }
        }
        public static bool LIMIT_INCOME_DEPARTMENT_SEARCH_EXPORT
        {
            get { return GetValue(OperatorLimit.LIMIT_INCOME_DEPARTMENT_SEARCH_EXPORT); }
        }
        public static bool LIMIT_INCOME_DEPARTMENT_SEARCH_PRINT
        {
            get { return GetValue(OperatorLimit.LIMIT_INCOME_DEPARTMENT_SEARCH_PRINT); }
        }
        public static bool LIMIT_INCOME_EMPLOYEE_SEARCH_EXPORT
        {
            get { return GetValue(OperatorLimit.LIMIT_INCOME_EMPLOYEE_SEARCH_EXPORT); }
        }
        public static bool LIMIT_INCOME_SEARCH_EXPORT
        {
            get { return GetValue(OperatorLimit.LIMIT_INCOME_SEARCH_EXPORT); }
        }
        public static bool LIMIT_INI_ACCOUNT_REPORT_PRINT
        {
            get { return GetValue(OperatorLimit.LIMIT_INI_ACCOUNT_REPORT_PRINT); }
        }
        public static bool LIMIT_INI_AP
        {
            get { return GetValue(OperatorLimit.LIMIT_INI_AP); }
        }
        public static bool LIMIT_INI_AP_PRINT
        {
            get { return GetValue(OperatorLimit.LIMIT_INI_AP_PRINT); }
        }
        public static bool LIMIT_INI_AR
        {
            get { return GetValue(OperatorLimit.LIMIT_INI_AR); }
        }
        public static bool LIMIT_INI_AR_PRINT
        {
            get { return GetValue(OperatorLimit.LIMIT_INI_AR_PRINT); }
        }
        public static bool LIMIT_INI_BANK_PRINT
        {
            get { return GetValue(OperatorLimit.LIMIT_INI_BANK_PRINT); }
        }
        public static bool LIMIT_INI_EXPENSE_ALLOCATE_PRINT
        {
            get { return GetValue(OperatorLimit.LIMIT_INI_EXPENSE_ALLOCATE_PRINT); }
        }
        public static bool LIMIT_INI_FIXED_PRINT
        {
            get { return GetValue(OperatorLimit.LIMIT_INI_FIXED_PRINT); }
        }
        public static bool LIMIT_INI_GOODS
        {
            get { return GetValue(OperatorLimit.LIMIT_INI_GOODS); }
        }
        public static bool LIMIT_INI_GOODS_PRINT
        {
            get { return GetValue(OperatorLimit.LIMIT_INI_GOODS_PRINT); }
        }
        public static bool LIMIT_INI_ZWINI_PRINT
        {
            get { return GetValue(OperatorLimit.LIMIT_INI_ZWINI_PRINT); }
        }
        public static bool LIMIT_LANVATOCREDIT_MANAGE_EXPORT
        {
            get { return GetValue(OperatorLimit.LIMIT_LANVATOCREDIT_MANAGE_EXPORT); }
        }
        public static bool LIMIT_LANVATOCREDIT_MANAGE_IMPORT
        {
            get { return GetValue(OperatorLimit.LIMIT_LANVATOCREDIT_MANAGE_IMPORT); }
        }
        public static bool LIMIT_LANVATOCREDIT_MANAGE_PRINT
        {
            get { return GetValue(OperatorLimit.LIMIT_LANVATOCREDIT_MANAGE_PRINT); }
        }
        public static bool LIMIT_LENDSTAR
        {
            get { return GetValue(OperatorLimit.LIMIT_LENDSTAR); }
        }
        public static bool LIMIT_LENDSTAR_PRINT
        {
            get { return GetValue(OperatorLimit.LIMIT_LENDSTAR_PRINT); }
        }
        public static bool LIMIT_LIMIT
        {
            get { return GetValue(OperatorLimit.LIMIT_LIMIT); }
        }
        public static bool LIMIT_LOAD_AUDITBILL_GIVEME_VCHTYPE
        {
            get { return GetValue(OperatorLimit.LIMIT_LOAD_AUDITBILL_GIVEME_VCHTYPE); }
        }
        public static bool LIMIT_LOAD_AUDITBILL_PRICE_POS_ALLOTAPPLY_AUDIT
        {
            get { return GetValue(OperatorLimit.LIMIT_LOAD_AUDITBILL_PRICE_POS_ALLOTAPPLY_AUDIT); }
        }
        public static bool LIMIT_LOSE_VCHPASS
        {
            get { return GetValue(OperatorLimit.LIMIT_LOSE_VCHPASS); }
        }
        public static bool LIMIT_MODIFYBILL
        {
            get { return GetValue(OperatorLimit.LIMIT_MODIFYBILL); }
        }
        public static bool LIMIT_MONEY_CHANGE_VCHPASS
        {
            get { return GetValue(OperatorLimit.LIMIT_MONEY_CHANGE_VCHPASS); }
        }
        public static bool LIMIT_MONTH_CLOSE_PRINT
        {
            get { return GetValue(OperatorLimit.LIMIT_MONTH_CLOSE_PRINT); }
        }
        public static bool LIMIT_MOREAPP_FILEDELETE
        {
            get { return GetValue(OperatorLimit.LIMIT_MOREAPP_FILEDELETE); }
        }
        public static bool LIMIT_MOREAPP_FILEDOWN
        {
            get { return GetValue(OperatorLimit.LIMIT_MOREAPP_FILEDOWN); }
        }
        public static bool LIMIT_MOREAPP_FILEUPLOAD
        {
            get { return GetValue(OperatorLimit.LIMIT_MOREAPP_FILEUPLOAD); }
        }
        public static bool LIMIT_NORRATRO_PTYPE_SALE_DETAIL_EXPORT
        {
            get { return GetValue(OperatorLimit.LIMIT_NORRATRO_PTYPE_SALE_DETAIL_EXPORT); }
        }
        public static bool LIMIT_NORRATRO_PTYPE_SALE_DETAIL_PRINT
        {
            get { return GetValue(OperatorLimit.LIMIT_NORRATRO_PTYPE_SALE_DETAIL_PRINT); }
        }
        public static bool LIMIT_NOTCOMPLETE_BUY_ORDER_CREATE_BILL
        {
            get { return GetValue(OperatorLimit.LIMIT_NOTCOMPLETE_BUY_ORDER_CREATE_BILL); }
        }
        public static bool LIMIT_NOTCOMPLETE_BUY_ORDER_QUERY_EXPORT
        {
            get { return GetValue(OperatorLimit.LIMIT_NOTCOMPLETE_BUY_ORDER_QUERY_EXPORT); }
        }
        public static bool LIMIT_NOTCOMPLETE_BUY_ORDER_QUERY_PRINT
        {
            get { return GetValue(OperatorLimit.LIMIT_NOTCOMPLETE_BUY_ORDER_QUERY_PRINT); }
        }
        public static bool LIMIT_NVIP_HYCZJE_QUERY_EXPORT
        {
            get { return GetValue(OperatorLimit.LIMIT_NVIP_HYCZJE_QUERY_EXPORT); }
        }
        public static bool LIMIT_NVIP_HYCZJE_QUERY_PRINT
        {
            get { return GetValue(OperatorLimit.LIMIT_NVIP_HYCZJE_QUERY_PRINT); }
        }
        public static bool LIMIT_NVIP_HYJFTJ_QUERY_EXPORT
        {
            get { return GetValue(OperatorLimit.LIMIT_NVIP_HYJFTJ_QUERY_EXPORT); }
        }
        public static bool LIMIT_NVIP_HYJFTJ_QUERY_PRINT
        {
            get { return GetValue(OperatorLimit.LIMIT_NVIP_HYJFTJ_QUERY_PRINT); }
        }
        public static bool LIMIT_NVIP_HYXFJE_QUERY_EXPORT
        {
            get { return GetValue(OperatorLimit.LIMIT_NVIP_HYXFJE_QUERY_EXPORT); }
        }
        public static bool LIMIT_NVIP_HYXFJE_QUERY_PRINT
        {
            get { return GetValue(OperatorLimit.LIMIT_NVIP_HYXFJE_QUERY_PRINT); }
        }
        public static bool LIMIT_NVIP_STOREDREPORT_EXPORT
        {
            get { return GetValue(OperatorLimit.LIMIT_NVIP_STOREDREPORT_EXPORT); }
        }
        public static bool LIMIT_NVIP_STOREDREPORT_PRINT
        {
            get { return GetValue(OperatorLimit.LIMIT_NVIP_STOREDREPORT_PRINT); }
        }
        public static bool LIMIT_ONLINE_INFO
        {
            get { return GetValue(OperatorLimit.LIMIT_ONLINE_INFO); }
        }
        public static bool LIMIT_OTHER_INCOME_VCHPASS
        {
            get { return GetValue(OperatorLimit.LIMIT_OTHER_INCOME_VCHPASS); }
        }
        public static bool LIMIT_OTHERINBILLL_VCHTYPE_PRINT
        {
            get { return GetValue(OperatorLimit.LIMIT_OTHERINBILLL_VCHTYPE_PRINT); }
        }
        public static bool LIMIT_OTHERINBILLL_VCHTYPE_QUERY_PRINT
        {
            get { return GetValue(OperatorLimit.LIMIT_OTHERINBILLL_VCHTYPE_QUERY_PRINT); }
        }
        public static bool LIMIT_OTHERINBILLL_VCHTYPE_VCHPASS
        {
            get { return GetValue(OperatorLimit.LIMIT_OTHERINBILLL_VCHTYPE_VCHPASS); }
        }
        public static bool LIMIT_OTHERINOUTBILLL_VCHTYPE_QUERY_PRINT
        {
            get { return GetValue(OperatorLimit.LIMIT_OTHERINOUTBILLL_VCHTYPE_QUERY_PRINT); }
        }
        public static bool LIMIT_OTHEROUTBILL_VCHTYPE_PRINT
        {
            get { return GetValue(OperatorLimit.LIMIT_OTHEROUTBILL_VCHTYPE_PRINT); }
        }
        public static bool LIMIT_OTHEROUTBILL_VCHTYPE_VCHPASS
        {
            get { return GetValue(OperatorLimit.LIMIT_OTHEROUTBILL_VCHTYPE_VCHPASS); }
        }
        public static bool LIMIT_OTHEROUTBILLL_VCHTYPE_QUERY_PRINT
        {
            get { return GetValue(OperatorLimit.LIMIT_OTHEROUTBILLL_VCHTYPE_QUERY_PRINT); }
        }
        public static bool LIMIT_OUTDATE_GATHERING
        {
            get { return GetValue(OperatorLimit.LIMIT_OUTDATE_GATHERING); }
        }
        public static bool LIMIT_PASS
        {
            get { return GetValue(OperatorLimit.LIMIT_PASS); }
        }
        public static bool LIMIT_PAY_ADD_VCHPASS
        {
            get { return GetValue(OperatorLimit.LIMIT_PAY_ADD_VCHPASS); }
        }
        public static bool LIMIT_PAY_REDUCE_VCHPASS
        {
            get { return GetValue(OperatorLimit.LIMIT_PAY_REDUCE_VCHPASS); }
        }
        public static bool LIMIT_PAY_VCHPASS
        {
            get { return GetValue(OperatorLimit.LIMIT_PAY_VCHPASS); }
        }
        public static bool LIMIT_PRICE_ALLOT_VCHPASS
        {
            get { return GetValue(OperatorLimit.LIMIT_PRICE_ALLOT_VCHPASS); }
        }
        public static bool LIMIT_PRICE_MANAGE_INFO
        {
            get { return GetValue(OperatorLimit.LIMIT_PRICE_MANAGE_INFO); }
        }
        public static bool LIMIT_PRICE_POS_ALLOTAPPLY_ACCEPTANDREJECT
        {
            get { return GetValue(OperatorLimit.LIMIT_PRICE_POS_ALLOTAPPLY_ACCEPTANDREJECT); }
        }
        public static bool LIMIT_PRICE_POS_ALLOTAPPLY_DEL
        {
            get { return GetValue(OperatorLimit.LIMIT_PRICE_POS_ALLOTAPPLY_DEL); }
        }
        public static bool LIMIT_PRICE_POS_ALLOTAPPLY_EDIT
        {
            get { return GetValue(OperatorLimit.LIMIT_PRICE_POS_ALLOTAPPLY_EDIT); }
        }
        public static bool LIMIT_PRICE_POS_ALLOTAPPLY_EXPORT
        {
            get { return GetValue(OperatorLimit.LIMIT_PRICE_POS_ALLOTAPPLY_EXPORT); }
        }
        public static bool LIMIT_PRICE_POS_ALLOTAPPLY_INVAILD
        {
            get { return GetValue(OperatorLimit.LIMIT_PRICE_POS_ALLOTAPPLY_INVAILD); }
        }
        public static bool LIMIT_PRICE_POS_ALLOTAPPLY_PRINT
        {
            get { return GetValue(OperatorLimit.LIMIT_PRICE_POS_ALLOTAPPLY_PRINT); }
        }
        public static bool LIMIT_PRICE_POS_ALLOTAPPLY_VCHTYPE
        {
            get { return GetValue(OperatorLimit.LIMIT_PRICE_POS_ALLOTAPPLY_VCHTYPE); }
        }
        public static bool LIMIT_PRICEPROTECT_VCHPASS
        {
            get { return GetValue(OperatorLimit.LIMIT_PRICEPROTECT_VCHPASS); }
        }
        public static bool LIMIT_PRODUCT_VCHPASS
        {
            get { return GetValue(OperatorLimit.LIMIT_PRODUCT_VCHPASS); }
        }
        public static bool LIMIT_PROFIT_SEARCH
        {
            get { return GetValue(OperatorLimit.LIMIT_PROFIT_SEARCH); }
        }
        public static bool LIMIT_PROFIT_SEARCH_EXPORT
        {
            get { return GetValue(OperatorLimit.LIMIT_PROFIT_SEARCH_EXPORT); }
        }
        public static bool LIMIT_PTYPE_MULTICODE_PRINT
        {
            get { return GetValue(OperatorLimit.LIMIT_PTYPE_MULTICODE_PRINT); }
        }
        public static bool LIMIT_PTYPE_PAYBALANCE_BILL
        {
            get { return GetValue(OperatorLimit.LIMIT_PTYPE_PAYBALANCE_BILL); }
        }
        public static bool LIMIT_PTYPE_RECEIVABLEBALANCE_BILL
        {
            get { return GetValue(OperatorLimit.LIMIT_PTYPE_RECEIVABLEBALANCE_BILL); }
        }
        public static bool LIMIT_PTYPE_SALE_SUM_QUERY_PRINT
        {
            get { return GetValue(OperatorLimit.LIMIT_PTYPE_SALE_SUM_QUERY_PRINT); }
        }
        public static bool LIMIT_PTYPESALEDRAFT_QUERY_EXPORT
        {
            get { return GetValue(OperatorLimit.LIMIT_PTYPESALEDRAFT_QUERY_EXPORT); }
        }
        public static bool LIMIT_PTYPESALEDRAFT_QUERY_PRINT
        {
            get { return GetValue(OperatorLimit.LIMIT_PTYPESALEDRAFT_QUERY_PRINT); }
        }
        public static bool LIMIT_QP_BOSSLIST_PRINT
        {
            get { return GetValue(OperatorLimit.LIMIT_QP_BOSSLIST_PRINT); }
        }
        public static bool LIMIT_QP_CENTCHANGE_BILL_EXPORT
        {
            get { return GetValue(OperatorLimit.LIMIT_QP_CENTCHANGE_BILL_EXPORT); }
        }
        public static bool LIMIT_QP_CENTCHANGE_BILL_PRINT
        {
            get { return GetValue(OperatorLimit.LIMIT_QP_CENTCHANGE_BILL_PRINT); }
        }
        public static bool LIMIT_QP_JFDHCX_EXPORT
        {
            get { return GetValue(OperatorLimit.LIMIT_QP_JFDHCX_EXPORT); }
        }
        public static bool LIMIT_QP_JFDHCX_PRINT
        {
            get { return GetValue(OperatorLimit.LIMIT_QP_JFDHCX_PRINT); }
        }
        public static bool LIMIT_QP_NIVP_BIRTHDAYALERT_EXPORT
        {
            get { return GetValue(OperatorLimit.LIMIT_QP_NIVP_BIRTHDAYALERT_EXPORT); }
        }
        public static bool LIMIT_QP_NIVP_BIRTHDAYALERT_PRINT
        {
            get { return GetValue(OperatorLimit.LIMIT_QP_NIVP_BIRTHDAYALERT_PRINT); }
        }
        public static bool LIMIT_QP_NIVP_DISAPPEAR_EXPORT
        {
            get { return GetValue(OperatorLimit.LIMIT_QP_NIVP_DISAPPEAR_EXPORT); }
        }
        public static bool LIMIT_QP_NIVP_DISAPPEAR_PRINT
        {
            get { return GetValue(OperatorLimit.LIMIT_QP_NIVP_DISAPPEAR_PRINT); }
        }
        public static bool LIMIT_QP_NIVP_EVENTALERT_EXPORT
        {
            get { return GetValue(OperatorLimit.LIMIT_QP_NIVP_EVENTALERT_EXPORT); }
        }
        public static bool LIMIT_QP_NIVP_EVENTALERT_PRINT
        {
            get { return GetValue(OperatorLimit.LIMIT_QP_NIVP_EVENTALERT_PRINT); }
        }
        public static bool LIMIT_QP_NIVP_REACHDAYALERT_EXPORT
        {
            get { return GetValue(OperatorLimit.LIMIT_QP_NIVP_REACHDAYALERT_EXPORT); }
        }
        public static bool LIMIT_QP_NIVP_REACHDAYALERT_PRINT
        {
            get { return GetValue(OperatorLimit.LIMIT_QP_NIVP_REACHDAYALERT_PRINT); }
        }
        public static bool LIMIT_QP_NIVP_SUM_EXPORT
        {
            get { return GetValue(OperatorLimit.LIMIT_QP_NIVP_SUM_EXPORT); }
        }
        public static bool LIMIT_QP_NIVP_SUM_PRINT
        {
            get { return GetValue(OperatorLimit.LIMIT_QP_NIVP_SUM_PRINT); }
        }
        public static bool LIMIT_QP_NVIP_VIPDETAILQUERY_EXPORT
        {
            get { return GetValue(OperatorLimit.LIMIT_QP_NVIP_VIPDETAILQUERY_EXPORT); }
        }
        public static bool LIMIT_QP_NVIP_VIPDETAILQUERY_PRINT
        {
            get { return GetValue(OperatorLimit.LIMIT_QP_NVIP_VIPDETAILQUERY_PRINT); }
        }
        public static bool LIMIT_QP_VIPCARDSET_EXPORT
        {
            get { return GetValue(OperatorLimit.LIMIT_QP_VIPCARDSET_EXPORT); }
        }
        public static bool LIMIT_QP_VIPCARDSET_PRINT
        {
            get { return GetValue(OperatorLimit.LIMIT_QP_VIPCARDSET_PRINT); }
        }
        public static bool LIMIT_QP_VIPCZ_BILL_EXPORT
        {
            get { return GetValue(OperatorLimit.LIMIT_QP_VIPCZ_BILL_EXPORT); }
        }
        public static bool LIMIT_QP_VIPCZ_BILL_PRINT
        {
            get { return GetValue(OperatorLimit.LIMIT_QP_VIPCZ_BILL_PRINT); }
        }
        public static bool LIMIT_QP_VIPCZ_SEARCH_EXPORT
        {
            get { return GetValue(OperatorLimit.LIMIT_QP_VIPCZ_SEARCH_EXPORT); }
        }
        public static bool LIMIT_QP_VIPCZ_SEARCH_PRINT
        {
            get { return GetValue(OperatorLimit.LIMIT_QP_VIPCZ_SEARCH_PRINT); }
        }
        public static bool LIMIT_QP_VIPTYPESET_EXPORT
        {
            get { return GetValue(OperatorLimit.LIMIT_QP_VIPTYPESET_EXPORT); }
        }
        public static bool LIMIT_QP_YYDAYREPORT_PRINT
        {
            get { return GetValue(OperatorLimit.LIMIT_QP_YYDAYREPORT_PRINT); }
        }
        public static bool LIMIT_QP_YYMONTHREPORT_PRINT
        {
            get { return GetValue(OperatorLimit.LIMIT_QP_YYMONTHREPORT_PRINT); }
        }
        public static bool LIMIT_QP_YYYEARREPORT_PRINT
        {
            get { return GetValue(OperatorLimit.LIMIT_QP_YYYEARREPORT_PRINT); }
        }
        public static bool LIMIT_REDWORD
        {
            get { return GetValue(OperatorLimit.LIMIT_REDWORD); }
        }
        public static bool LIMIT_RETAILSALE_VCHPASS
        {
            get { return GetValue(OperatorLimit.LIMIT_RETAILSALE_VCHPASS); }
        }
        public static bool LIMIT_SALE_BACK_VCHPASS
        {
            get { return GetValue(OperatorLimit.LIMIT_SALE_BACK_VCHPASS); }
        }
        public static bool LIMIT_SALE_DAYREPORT_PRINT
        {
            get { return GetValue(OperatorLimit.LIMIT_SALE_DAYREPORT_PRINT); }
        }
        public static bool LIMIT_SALE_GETMONEY_CONDITION_QUERY_PRINT
        {
            get { return GetValue(OperatorLimit.LIMIT_SALE_GETMONEY_CONDITION_QUERY_PRINT); }
        }
        public static bool LIMIT_SALE_PLAN_EXEC_QUERY_PRINT
        {
            get { return GetValue(OperatorLimit.LIMIT_SALE_PLAN_EXEC_QUERY_PRINT); }
        }
        public static bool LIMIT_SALE_PLAN_QUERY_PRINT
        {
            get { return GetValue(OperatorLimit.LIMIT_SALE_PLAN_QUERY_PRINT); }
        }
        public static bool LIMIT_SALE_VCHPASS
        {
            get { return GetValue(OperatorLimit.LIMIT_SALE_VCHPASS); }
        }
        public static bool LIMIT_SALE_WKP_VOICEBILL_QUERY_EXPORT
        {
            get { return GetValue(OperatorLimit.LIMIT_SALE_WKP_VOICEBILL_QUERY_EXPORT); }
        }
        public static bool LIMIT_SALE_WKP_VOICEBILL_QUERY_PRINT
        {
            get { return GetValue(OperatorLimit.LIMIT_SALE_WKP_VOICEBILL_QUERY_PRINT); }
        }
        public static bool LIMIT_SALEINFO_DAYFX_PRINT
        {
            get { return GetValue(OperatorLimit.LIMIT_SALEINFO_DAYFX_PRINT); }
        }
        public static bool LIMIT_SALEINFO_MONTHFX_PRINT
        {
            get { return GetValue(OperatorLimit.LIMIT_SALEINFO_MONTHFX_PRINT); }
        }
        public static bool LIMIT_SALEORDER_SEARCH
        {
            get { return GetValue(OperatorLimit.LIMIT_SALEORDER_SEARCH); }
        }
        public static bool LIMIT_SALESHAREFEEBILL_QUERY_EXPORT
        {
            get { return GetValue(OperatorLimit.LIMIT_SALESHAREFEEBILL_QUERY_EXPORT); }
        }
        public static bool LIMIT_SALESHAREFEEBILL_QUERY_PRINT
        {
            get { return GetValue(OperatorLimit.LIMIT_SALESHAREFEEBILL_QUERY_PRINT); }
        }
        public static bool LIMIT_SERIALEDIVILL_VCHTYPE_PRINT
        {
            get { return GetValue(OperatorLimit.LIMIT_SERIALEDIVILL_VCHTYPE_PRINT); }
        }
        public static bool LIMIT_SERIALEDIVILL_VCHTYPE_VCHPASS
        {
            get { return GetValue(OperatorLimit.LIMIT_SERIALEDIVILL_VCHTYPE_VCHPASS); }
        }
        public static bool LIMIT_START
        {
            get { return GetValue(OperatorLimit.LIMIT_START); }
        }
        public static bool LIMIT_STOCK_BASE
        {
            get { return GetValue(OperatorLimit.LIMIT_STOCK_BASE); }
        }
        public static bool LIMIT_STOCK_BASE_ADDNEW
        {
            get { return GetValue(OperatorLimit.LIMIT_STOCK_BASE_ADDNEW); }
        }
        public static bool LIMIT_STOCK_BASE_ADDSORT
        {
            get { return GetValue(OperatorLimit.LIMIT_STOCK_BASE_ADDSORT); }
        }
        public static bool LIMIT_STOCK_BASE_DELETE
        {
            get { return GetValue(OperatorLimit.LIMIT_STOCK_BASE_DELETE); }
        }
        public static bool LIMIT_STOCK_BASE_EDIT
        {
            get { return GetValue(OperatorLimit.LIMIT_STOCK_BASE_EDIT); }
        }
        public static bool LIMIT_STOCK_BASE_PRINT
        {
            get { return GetValue(OperatorLimit.LIMIT_STOCK_BASE_PRINT); }
        }
        public static bool LIMIT_STOCK_BASE_STOP
        {
            get { return GetValue(OperatorLimit.LIMIT_STOCK_BASE_STOP); }
        }
        public static bool LIMIT_STOCKAGE_ANALYSE_DATARANGE_QUERY
        {
            get { return GetValue(OperatorLimit.LIMIT_STOCKAGE_ANALYSE_DATARANGE_QUERY); }
        }
        public static bool LIMIT_STOCKAGE_ANALYSE_DATARANGE_QUERY_PRINT
        {
            get { return GetValue(OperatorLimit.LIMIT_STOCKAGE_ANALYSE_DATARANGE_QUERY_PRINT); }
        }
        public static bool LIMIT_STOCKAGE_ANALYSE_QUERY_PRINT
        {
            get { return GetValue(OperatorLimit.LIMIT_STOCKAGE_ANALYSE_QUERY_PRINT); }
        }
        public static bool LIMIT_STOCKCHECK
        {
            get { return GetValue(OperatorLimit.LIMIT_STOCKCHECK); }
        }
        public static bool LIMIT_STYPE_SALE_INFO_QUERY_PRINT
        {
            get { return GetValue(OperatorLimit.LIMIT_STYPE_SALE_INFO_QUERY_PRINT); }
        }
        public static bool LIMIT_SUPPLY_BASE
        {
            get { return GetValue(OperatorLimit.LIMIT_SUPPLY_BASE); }
        }
        public static bool LIMIT_SUPPLY_BASE_ADDNEW
        {
            get { return GetValue(OperatorLimit.LIMIT_SUPPLY_BASE_ADDNEW); }
        }
        public static bool LIMIT_SUPPLY_BASE_ADDSORT
        {
            get { return GetValue(OperatorLimit.LIMIT_SUPPLY_BASE_ADDSORT); }
        }
        public static bool LIMIT_SUPPLY_BASE_DELETE
        {
            get { return GetValue(OperatorLimit.LIMIT_SUPPLY_BASE_DELETE); }
        }
        public static bool LIMIT_SUPPLY_BASE_EDIT
        {
            get { return GetValue(OperatorLimit.LIMIT_SUPPLY_BASE_EDIT); }
        }
        public static bool LIMIT_SUPPLY_BASE_PRINT
        {
            get { return GetValue(OperatorLimit.LIMIT_SUPPLY_BASE_PRINT); }
        }
        public static bool LIMIT_SUPPLY_BASE_STOP
        {
            get { return GetValue(OperatorLimit.LIMIT_SUPPLY_BASE_STOP); }
        }
        public static bool LIMIT_SYSGN_USE_COUNT_EXPORT
        {
            get { return GetValue(OperatorLimit.LIMIT_SYSGN_USE_COUNT_EXPORT); }
        }
        public static bool LIMIT_SYSGN_USE_COUNT_PRINT
        {
            get { return GetValue(OperatorLimit.LIMIT_SYSGN_USE_COUNT_PRINT); }
        }
        public static bool LIMIT_USERCONFIGE
        {
            get { return GetValue(OperatorLimit.LIMIT_USERCONFIGE); }
        }
        public static bool LIMIT_USETRANSPOS_BILL_EXPORT
        {
            get { return GetValue(OperatorLimit.LIMIT_USETRANSPOS_BILL_EXPORT); }
        }
        public static bool LIMIT_USETRANSPOS_BILL_PRINT
        {
            get { return GetValue(OperatorLimit.LIMIT_USETRANSPOS_BILL_PRINT); }
        }
        public static bool LIMIT_VCH_DRAFT_PRINT
        {
            get { return GetValue(OperatorLimit.LIMIT_VCH_DRAFT_PRINT); }
        }
        public static bool LIMIT_VCH_STAT_PRINT
        {
            get { return GetValue(OperatorLimit.LIMIT_VCH_STAT_PRINT); }
        }
        public static bool LIMIT_VCHMNG_COPYDRAFT
        {
            get { return GetValue(OperatorLimit.LIMIT_VCHMNG_COPYDRAFT); }
        }
        public static bool LIMIT_VCHMNG_DELETEDRAFT
        {
            get { return GetValue(OperatorLimit.LIMIT_VCHMNG_DELETEDRAFT); }
        }
        public static bool LIMIT_VIPCARD_CONSUME_MANAGE_EXPORT
        {
            get { return GetValue(OperatorLimit.LIMIT_VIPCARD_CONSUME_MANAGE_EXPORT); }
        }
        public static bool LIMIT_VIPCARD_CONSUME_MANAGE_PRINT
        {
            get { return GetValue(OperatorLimit.LIMIT_VIPCARD_CONSUME_MANAGE_PRINT); }
        }
        public static bool LIMIT_VIPCARD_TYPE_MANAGE_EXPORT
        {
            get { return GetValue(OperatorLimit.LIMIT_VIPCARD_TYPE_MANAGE_EXPORT); }
        }
        public static bool LIMIT_VIPCARD_TYPE_MANAGE_PRINT
        {
            get { return GetValue(OperatorLimit.LIMIT_VIPCARD_TYPE_MANAGE_PRINT); }
        }
        public static bool LIMIT_VIPGOODSSIGN_MANAGE_EXPORT
        {
            get { return GetValue(OperatorLimit.LIMIT_VIPGOODSSIGN_MANAGE_EXPORT); }
        }
        public static bool LIMIT_VIPGOODSSIGN_MANAGE_PRINT
        {
            get { return GetValue(OperatorLimit.LIMIT_VIPGOODSSIGN_MANAGE_PRINT); }
        }
        public static bool LIMIT_VIPJFSET_MANAGE_EXPORT
        {
            get { return GetValue(OperatorLimit.LIMIT_VIPJFSET_MANAGE_EXPORT); }
        }
        public static bool LIMIT_VIPJFSET_MANAGE_PRINT
        {
            get { return GetValue(OperatorLimit.LIMIT_VIPJFSET_MANAGE_PRINT); }
        }
        public static bool LIMIT_WX_ACCOUNT_QUERY_EXPORT
        {
            get { return GetValue(OperatorLimit.LIMIT_WX_ACCOUNT_QUERY_EXPORT); }
        }
        public static bool LIMIT_WX_ACCOUNT_QUERY_PRINT
        {
            get { return GetValue(OperatorLimit.LIMIT_WX_ACCOUNT_QUERY_PRINT); }
        }
        public static bool LIMIT_WX_BX_QUERY_EXPORT
        {
            get { return GetValue(OperatorLimit.LIMIT_WX_BX_QUERY_EXPORT); }
        }
        public static bool LIMIT_WX_BX_QUERY_PRINT
        {
            get { return GetValue(OperatorLimit.LIMIT_WX_BX_QUERY_PRINT); }
        }
        public static bool LIMIT_WX_CALL_BILL_EXPORT
        {
            get { return GetValue(OperatorLimit.LIMIT_WX_CALL_BILL_EXPORT); }
        }
        public static bool LIMIT_WX_CALL_BILL_PRINT
        {
            get { return GetValue(OperatorLimit.LIMIT_WX_CALL_BILL_PRINT); }
        }
        public static bool LIMIT_WX_DISTRIBUTING_QUERY_EXPORT
        {
            get { return GetValue(OperatorLimit.LIMIT_WX_DISTRIBUTING_QUERY_EXPORT); }
        }
        public static bool LIMIT_WX_DISTRIBUTING_QUERY_PRINT
        {
            get { return GetValue(OperatorLimit.LIMIT_WX_DISTRIBUTING_QUERY_PRINT); }
        }
        public static bool LIMIT_WX_ENGAGE_BILL_EXPORT
        {
            get { return GetValue(OperatorLimit.LIMIT_WX_ENGAGE_BILL_EXPORT); }
        }
        public static bool LIMIT_WX_ENGAGE_BILL_PRINT
        {
            get { return GetValue(OperatorLimit.LIMIT_WX_ENGAGE_BILL_PRINT); }
        }
        public static bool LIMIT_WX_ENGAGE_QUERY_EXPORT
        {
            get { return GetValue(OperatorLimit.LIMIT_WX_ENGAGE_QUERY_EXPORT); }
        }
        public static bool LIMIT_WX_ENGAGE_QUERY_PRINT
        {
            get { return GetValue(OperatorLimit.LIMIT_WX_ENGAGE_QUERY_PRINT); }
        }
        public static bool LIMIT_WX_GETBACK_BILL_EXPORT
        {
            get { return GetValue(OperatorLimit.LIMIT_WX_GETBACK_BILL_EXPORT); }
        }
        public static bool LIMIT_WX_GETBACK_BILL_PRINT
        {
            get { return GetValue(OperatorLimit.LIMIT_WX_GETBACK_BILL_PRINT); }
        }
        public static bool LIMIT_WX_GOOSSTOCKS_QUERY_EXPORT
        {
            get { return GetValue(OperatorLimit.LIMIT_WX_GOOSSTOCKS_QUERY_EXPORT); }
        }
        public static bool LIMIT_WX_GOOSSTOCKS_QUERY_PRINT
        {
            get { return GetValue(OperatorLimit.LIMIT_WX_GOOSSTOCKS_QUERY_PRINT); }
        }
        public static bool LIMIT_WX_GOTO_BILL_EXPORT
        {
            get { return GetValue(OperatorLimit.LIMIT_WX_GOTO_BILL_EXPORT); }
        }
        public static bool LIMIT_WX_GOTO_BILL_PRINT
        {
            get { return GetValue(OperatorLimit.LIMIT_WX_GOTO_BILL_PRINT); }
        }
        public static bool LIMIT_WX_IN_BILL_EXPORT
        {
            get { return GetValue(OperatorLimit.LIMIT_WX_IN_BILL_EXPORT); }
        }
        public static bool LIMIT_WX_IN_BILL_PRINT
        {
            get { return GetValue(OperatorLimit.LIMIT_WX_IN_BILL_PRINT); }
        }
        public static bool LIMIT_WX_JXC_QUERY_EXPORT
        {
            get { return GetValue(OperatorLimit.LIMIT_WX_JXC_QUERY_EXPORT); }
        }
        public static bool LIMIT_WX_JXC_QUERY_PRINT
        {
            get { return GetValue(OperatorLimit.LIMIT_WX_JXC_QUERY_PRINT); }
        }
        public static bool LIMIT_WX_MOVE_BILL_EXPORT
        {
            get { return GetValue(OperatorLimit.LIMIT_WX_MOVE_BILL_EXPORT); }
        }
        public static bool LIMIT_WX_MOVE_BILL_PRINT
        {
            get { return GetValue(OperatorLimit.LIMIT_WX_MOVE_BILL_PRINT); }
        }
        public static bool LIMIT_WX_OUT_BILL_EXPORT
        {
            get { return GetValue(OperatorLimit.LIMIT_WX_OUT_BILL_EXPORT); }
        }
        public static bool LIMIT_WX_OUT_BILL_PRINT
        {
            get { return GetValue(OperatorLimit.LIMIT_WX_OUT_BILL_PRINT); }
        }
        public static bool LIMIT_WX_REPLACE_BILL_EXPORT
        {
            get { return GetValue(OperatorLimit.LIMIT_WX_REPLACE_BILL_EXPORT); }
        }
        public static bool LIMIT_WX_REPLACE_BILL_PRINT
        {
            get { return GetValue(OperatorLimit.LIMIT_WX_REPLACE_BILL_PRINT); }
        }
        public static bool LIMIT_WX_SELF_BILL_EXPORT
        {
            get { return GetValue(OperatorLimit.LIMIT_WX_SELF_BILL_EXPORT); }
        }
        public static bool LIMIT_WX_SELF_BILL_PRINT
        {
            get { return GetValue(OperatorLimit.LIMIT_WX_SELF_BILL_PRINT); }
        }
        public static bool LIMIT_WX_SEND_ACCOUNT_QUERY_EXPORT
        {
            get { return GetValue(OperatorLimit.LIMIT_WX_SEND_ACCOUNT_QUERY_EXPORT); }
        }
        public static bool LIMIT_WX_SEND_ACCOUNT_QUERY_PRINT
        {
            get { return GetValue(OperatorLimit.LIMIT_WX_SEND_ACCOUNT_QUERY_PRINT); }
        }
        public static bool LIMIT_WX_SEND_BILL_EXPORT
        {
            get { return GetValue(OperatorLimit.LIMIT_WX_SEND_BILL_EXPORT); }
        }
        public static bool LIMIT_WX_SEND_BILL_PRINT
        {
            get { return GetValue(OperatorLimit.LIMIT_WX_SEND_BILL_PRINT); }
        }
        public static bool LIMIT_WX_SEND_QUERY_EXPORT
        {
            get { return GetValue(OperatorLimit.LIMIT_WX_SEND_QUERY_EXPORT); }
        }
        public static bool LIMIT_WX_SEND_QUERY_PRINT
        {
            get { return GetValue(OperatorLimit.LIMIT_WX_SEND_QUERY_PRINT); }
        }
        public static bool LIMIT_WX_SENDBACK_BILL_EXPORT
        {
            get { return GetValue(OperatorLimit.LIMIT_WX_SENDBACK_BILL_EXPORT); }
        }
        public static bool LIMIT_WX_SENDBACK_BILL_PRINT
        {
            get { return GetValue(OperatorLimit.LIMIT_WX_SENDBACK_BILL_PRINT); }
        }
        public static bool png
        {
            get { return GetValue(OperatorLimit.png); }
        }
        public static bool PTYPE_SALE_ORDER_DAY_FX_QUERY_EXPORT
        {
            get { return GetValue(OperatorLimit.PTYPE_SALE_ORDER_DAY_FX_QUERY_EXPORT); }
        }
        public static bool PTYPE_SALE_ORDER_DAY_FX_QUERY_PRINT
        {
            get { return GetValue(OperatorLimit.PTYPE_SALE_ORDER_DAY_FX_QUERY_PRINT); }
        }
        public static bool SET_NO_ALERT_DAY
        {
            get { return GetValue(OperatorLimit.SET_NO_ALERT_DAY); }
        }
        #endregion
    }
}
