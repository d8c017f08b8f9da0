/*
 * Points the base page proxy at its .ajax address and adds EditIntegral, which sends one data
 * object and reports an int through onSuccess.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Vip.Proxy
{
    public class UVipIntegralModifyServiceProxy : PageServiceProxy
    {
        public UVipIntegralModifyServiceProxy()
			: base("CarpaServer/CarpaServer.Vip.UVipIntegralModifyService.ajax")
		{
		}

        public void EditIntegral(IHashObject data, WebServiceSucceedEventHandler<int> onSuccess)
        {
            base.Invoke<int>("EditIntegral", new HashObject(new string[] { "data" }, data), onSuccess, null);
        }
    }
}
