/*
 * Proxies the remote WLCancelAfterVerificationSelectorService. Its one operation here,
 * SaveUserConfigData, takes five strings and a handler with no type argument.
 */
using System.Web;

using Carpa;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Common.Proxy
{
    using CarpaServer;

    public class WLCancelAfterVerificationSelectorServiceProxy : PageServiceProxy
    {
        public WLCancelAfterVerificationSelectorServiceProxy()
            : base("CarpaServer/CarpaServer.Common.WLCancelAfterVerificationSelectorService.ajax")
        {
        }

        public void SaveUserConfigData(string url, string loadbilltype, string begindate, string loadbillstate, string nflag, WebServiceSucceedEventHandler  onSuccess)
        {
            // The five names and five values must stay in matching order; for example, index 2
            // pairs the key begindate with the begindate value.
            this.Invoke("SaveUserConfigData", new HashObject(new string[] { "url",
                "loadbilltype", "begindate", "loadbillstate", "nflag" }, new object[] { url, loadbilltype, begindate, loadbillstate, nflag }), onSuccess);
        }
    }
}
