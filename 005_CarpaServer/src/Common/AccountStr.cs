/*
 * Holds fixed account ids for cash, stored-value card, counterparty, customer prepayment and
 * supplier prepayment accounts as static fields, so callers read them without an instance.
 */
using Galbenia.Web.Script;

namespace CarpaServer.Common
{
    /// <summary>
    /// 账户的一个类型
    /// </summary>
    public class AccountStr
    {
        /// <summary>
        /// The constructor does nothing; all values live in the static fields.
        /// </summary>
        public AccountStr()
        {
        }

        /// <summary>
        /// 现金
        /// </summary>
        public static int Cash = 1;

        /// <summary>
        /// 储值卡
        /// </summary>
        public static int MemberStorage = 34;

        /// <summary>
        /// 往来单位户
        /// </summary>
        public static int InnerReceivables = 28;
                
        /// <summary>
        /// 客户预收款
        /// </summary>
        public static int PrePay = 27;
      
        /// <summary>
        /// 供应商预付款
        /// </summary>
        public static int PreGet = 39;
    }
}
