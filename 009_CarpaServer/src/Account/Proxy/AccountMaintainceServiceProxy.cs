/*
 * Client proxy whose Save hands the whole data object to Invoke under the single key "data", with
 * a completion callback that gets no typed result.
 */
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Account.Proxy
{
    public class AccountMaintainceServiceProxy : PageServiceProxy
    {
        public AccountMaintainceServiceProxy() : base("CarpaServer/CarpaServer.Account.AccountMaintainceService.ajax") { }     
        public void Save(IHashObject data, WebServiceSucceedEventHandler onSuccess)
        {
            Invoke("Save", new HashObject(new string[]{"data"}, new object[]{data}), onSuccess);
        }

    }
}
