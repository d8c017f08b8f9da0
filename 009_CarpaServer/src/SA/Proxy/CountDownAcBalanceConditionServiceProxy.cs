/*
 * Proxies the remote CountDownAcBalanceConditionService with GetAllFyear, offered both with an
 * onSuccess handler typed to IList and as a call that returns the IList from Invoke.
 */
using System.Collections;
using System.Collections.Generic;
using System.Web;

using Carpa;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.SA.Proxy
{
    using CarpaServer;

    public class CountDownAcBalanceConditionServiceProxy : PageServiceProxy
    {
        public CountDownAcBalanceConditionServiceProxy()
            : base("CarpaServer/CarpaServer.SA.CountDownAcBalanceConditionService.ajax")
        {
        }

        public void GetAllFyear(Carpa.Collections.IHashObject par, WebServiceSucceedEventHandler<IList> onSuccess)
        {
            // Both overloads send the par map under the same key, so a change to the key or the
            // operation name must be made in both.
            this.Invoke("GetAllFyear", new HashObject(new string[] { "par" }, new object[] { par }), onSuccess);
        }

        public IList GetAllFyear(Carpa.Collections.IHashObject par)
        {
            return this.Invoke<IList>("GetAllFyear", new HashObject(new string[] { "par" }, new object[] { par }));
        }

    }
}
