/*
 * Client proxy for the TeBankStatementCheckRelevanceService endpoint with two independent calls.
 * One runs doCheckRelevance with a parameter map and reports an int result. The other fetches the
 * currency data for a bank account as an IHashObject.
 */
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Teller.Proxy
{
    public class TeBankStatementCheckRelevanceServiceProxy : PageServiceProxy
    {
        #region 构造方法
        public TeBankStatementCheckRelevanceServiceProxy()
            : base("CarpaServer/CarpaServer.Teller.TeBankStatementCheckRelevanceService.ajax")
        {

        }
        #endregion
        #region  核对勾菜
        public void doCheckRelevance(IHashObject param, WebServiceSucceedEventHandler<int> onSuccess)
        {
            // Nests the param map as the value of the single key "param" instead of sending it as
            // the top-level argument map.
            base.Invoke("doCheckRelevance", new HashObject(new string[] { "param" }, new object[] { param }), onSuccess, null);
        }
        #endregion
        #region 取得银行账户的本币
        /// <summary>
        /// 取得银行账户的本币
        /// </summary>
        /// <param name="bankaccountid">银行账户ID</param>
        /// <param name="onSuccess">成功后返回数据</param>
        public void GetAccountCurrencyByBankAccount(string bankaccountid, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            // Sends the bank account id string under the key "bankaccountid".
            base.Invoke("GetAccountCurrencyByBankAccount", new HashObject(new string[] { "bankaccountid" }, new object[] { bankaccountid }), onSuccess, null);
        }

        #endregion
    }
}
