/*
 * Proxies for three teller page services. Each method builds a HashObject from parameter names and
 * values, calls the inherited Invoke with the remote method name, and passes the typed result to
 * onSuccess. BalanceRegulateListServiceProxy also gives GetBankDataSource and IfNoInit forms that
 * return the result directly instead of through a callback. Ids keep the types declared here when
 * packed into the HashObject: strings for the account ids, and ints for id and bid.
 */
using System.Collections;
using System.Collections.Generic;

using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Teller.Proxy
{
    /// <summary>
    /// Both calls return an IHashObject to onSuccess, keyed either by a bank account id alone or by
    /// an account id plus stypeid.
    /// </summary>
    public class TEJournalDetailInputServiceProxy : PageServiceProxy
    {
		public TEJournalDetailInputServiceProxy () : base("CarpaServer/CarpaServer.Teller.TEJournalDetailInputService.ajax")
		{
		}
			
        public void GetAccountCurrencyByBankAccount(string bankaccountid, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            string name = "GetAccountCurrencyByBankAccount";
            string[] paramsName = { "bankaccountid" };
            object[] paramsValue = { bankaccountid };

            Invoke<IHashObject>(name, new HashObject(paramsName, paramsValue), delegate(IHashObject result)
            {
                onSuccess((IHashObject)result);
            }, null);
        }

        /// <summary>
        /// Unlike the bank-account lookup, this call sends two values, accountid and stypeid, in
        /// that order in both arrays.
        /// </summary>
        public void GetAccountCurrencyByAccount(string accountid, string stypeid, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            string name = "GetAccountCurrencyByAccount";
            string[] paramsName = { "accountid", "stypeid" };
            object[] paramsValue = { accountid, stypeid };

            Invoke<IHashObject>(name, new HashObject(paramsName, paramsValue), delegate(IHashObject result)
            {
                onSuccess((IHashObject)result);
            }, null);
        }

    }

    /// <summary>
    /// Proxy for TEBankStatementDetailService; both calls take a single int id and report an int
    /// result.
    /// </summary>
    public class TEBankStatementDetailServiceProxy : PageServiceProxy
    {
		public TEBankStatementDetailServiceProxy () : base("CarpaServer/CarpaServer.Teller.TEBankStatementDetailService.ajax")
		{
		}
			
        public void doCheckSettlement(int id, WebServiceSucceedEventHandler<int> onSuccess)
        {
            string name = "doCheckSettlement";
            string[] paramsName = { "id" };
            object[] paramsValue = { id };

            Invoke<int>(name, new HashObject(paramsName, paramsValue), delegate(int result)
            {
                onSuccess((int)result);
            }, null);
        }

        /// <summary>
        /// Same payload shape as doCheckSettlement, a lone id entry; only the remote name differs,
        /// so the name string alone decides which server routine runs.
        /// </summary>
        public void doDelete(int id, WebServiceSucceedEventHandler<int> onSuccess)
        {
            string name = "doDelete";
            string[] paramsName = { "id" };
            object[] paramsValue = { id };

            Invoke<int>(name, new HashObject(paramsName, paramsValue), delegate(int result)
            {
                onSuccess((int)result);
            }, null);
        }

    }

    public class BalanceRegulateListServiceProxy : PageServiceProxy
    {
		public BalanceRegulateListServiceProxy () : base("CarpaServer/CarpaServer.Teller.BalanceRegulateListService.ajax")
		{
		}
			
        /// <summary>
        /// No parameters are needed, so an empty HashObject is sent; the list reaches onSuccess
        /// here and is returned directly by the overload below.
        /// </summary>
        public void GetBankDataSource(WebServiceSucceedEventHandler<IList> onSuccess)
        {
            string name = "GetBankDataSource";

            Invoke<IList>(name, new HashObject(), delegate(IList result)
            {
                onSuccess((IList)result);
            }, null);
        }

        public IList GetBankDataSource()
        {
            string name = "GetBankDataSource";

            return Invoke<IList>(name, new HashObject());
        }

        public void IfNoInit(int bid, WebServiceSucceedEventHandler<bool> onSuccess)
        {
            string name = "IfNoInit";
            string[] paramsName = { "bid" };
            object[] paramsValue = { bid };

            Invoke<bool>(name, new HashObject(paramsName, paramsValue), delegate(bool result)
            {
                onSuccess((bool)result);
            }, null);
        }

        /// <summary>
        /// Returning form of IfNoInit; it builds the same bid payload as the callback form and
        /// hands back Invoke's bool.
        /// </summary>
        public bool IfNoInit(int bid)
        {
            string name = "IfNoInit";
            string[] paramsName = { "bid" };
            object[] paramsValue = { bid };

            return Invoke<bool>(name, new HashObject(paramsName, paramsValue));
        }

        /// <summary>
        /// par is forwarded as one object under the name par, and the reply is an IHashObject
        /// rather than a list.
        /// </summary>
        public void doSearchAtype(IHashObject par, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            string name = "doSearchAtype";
            string[] paramsName = { "par" };
            object[] paramsValue = { par };

            Invoke<IHashObject>(name, new HashObject(paramsName, paramsValue), delegate(IHashObject result)
            {
                onSuccess((IHashObject)result);
            }, null);
        }

    }
}
