/*
 * Proxies the CountDownAtypeSelectorService ajax endpoint and offers its doFilter operation in two
 * forms. Both wrap the argument in a one-entry HashObject keyed "par" before calling Invoke. The
 * callback overload passes onSuccess and null to Invoke, while the other returns Invoke's result
 * typed as IList.
 */
using System.Collections;
using System.Collections.Generic;
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Common.Proxy
{
    public class CountDownAtypeSelectorServiceProxy : PageServiceProxy
    {
        public CountDownAtypeSelectorServiceProxy()
            : base("CarpaServer/CarpaServer.Common.CountDownAtypeSelectorService.ajax")
        {
        }

        public void doFilter(Carpa.Collections.IHashObject par, WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
        {
            this.Invoke("doFilter", new Carpa.Collections.HashObject(new string[]{"par"},new object[]{par}), onSuccess, null);
        }
        public System.Collections.IList doFilter(Carpa.Collections.IHashObject par)
        {
            return this.Invoke<System.Collections.IList>("doFilter", new Carpa.Collections.HashObject(new string[] { "par" }, new object[] { par }));
        }
    }
}
