using System;
using System.Collections;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Teller.Proxy
{
    /// <summary>
    /// 服务类 CarpaServer.Teller.Te_AccountInTransitService
    /// </summary>
    public class Te_AccountInTransitServiceProxy : PageServiceProxy
    {

        /// <summary>
        /// 默认构造。
        /// </summary>
        public Te_AccountInTransitServiceProxy() : base("CarpaServer/CarpaServer.Teller.Te_AccountInTransitService.ajax")
        {
        }
        /// <summary>
        /// Web Method 定义：public IList GetAC_CURRENCY(int bid)
        /// </summary>
        public void GetAC_CURRENCY(int bid, WebServiceSucceedEventHandler<IList> onSuccess)
        {
			// This is the callback form. It uses the same method name and key as the waiting
			// overload below, so the two must change together.
			this.Invoke("GetAC_CURRENCY", new HashObject(new String[] { "bid" }, new Object[] { bid }), onSuccess, null);
        }

        /// <summary>
        /// Web Method 定义：public IList GetAC_CURRENCY(int bid)
        /// </summary>
        public IList GetAC_CURRENCY(int bid)
        {
			// This is the waiting form. It blocks the caller until the IList result is returned.
			return this.Invoke<IList>("GetAC_CURRENCY", new HashObject(new String[] { "bid" }, new Object[] { bid }));
        }

        /// <summary>
        /// Web Method 定义：public IHashObject GetBankAccountData(int accountId, String Stypeid)
        /// </summary>
        public void GetBankAccountData(int accountId, String Stypeid, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
			// accountId and Stypeid go under keys whose case matches the server signature. Stypeid
			// is capitalised, unlike the stypeid key in other services.
			this.Invoke("GetBankAccountData", new HashObject(new String[] { "accountId", "Stypeid" }, new Object[] { accountId, Stypeid }), onSuccess, null);
        }

        /// <summary>
        /// Web Method 定义：public IHashObject GetBankAccountData(int accountId, String Stypeid)
        /// </summary>
        public IHashObject GetBankAccountData(int accountId, String Stypeid)
        {
			// This waiting overload must use the same method name and keys as the callback form
			// above.
			return this.Invoke<IHashObject>("GetBankAccountData", new HashObject(new String[] { "accountId", "Stypeid" }, new Object[] { accountId, Stypeid }));
        }

        /// <summary>
        /// Web Method 定义：public void Save(IHashObject data)
        /// </summary>
        public void Save(IHashObject data, WebServiceSucceedEventHandler onSuccess)
        {
			// The server Save returns void, so onSuccess signals only that the call completed.
			this.Invoke("Save", new HashObject(new String[] { "data" }, new Object[] { data }), onSuccess, null);
        }

    }
}
