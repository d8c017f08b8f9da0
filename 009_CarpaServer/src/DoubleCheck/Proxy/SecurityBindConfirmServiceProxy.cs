/*
 * Talks to the DoubleCheck SecurityBindConfirmService ajax path. SecurityBind sends the given data
 * table under the key data and yields an int, either to onSuccess or as the return value of the
 * overload without a callback.
 */
using Carpa;
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.DoubleCheck.Proxy
{
    public class SecurityBindConfirmServiceProxy : PageServiceProxy
    {
        public SecurityBindConfirmServiceProxy()
            : base("CarpaServer/CarpaServer.DoubleCheck.SecurityBindConfirmService.ajax")
        {
        }

        public void SecurityBind(IHashObject data, WebServiceSucceedEventHandler<int> onSuccess)
        {
            this.Invoke<int>("SecurityBind", new HashObject(new string[] { "data" }, new object[] { data }), onSuccess, null);
        }

        public int SecurityBind(IHashObject data)
        {
            return this.Invoke<int>("SecurityBind", new HashObject(new string[] { "data" }, new object[] { data }));
        }

    }
}
