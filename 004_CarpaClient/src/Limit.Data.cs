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
    }
}
