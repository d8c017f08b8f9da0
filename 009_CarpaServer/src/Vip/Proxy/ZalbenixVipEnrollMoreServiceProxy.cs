/*
 * Wraps one call, SaveData, which sends the given IHashObject under the key "data" and reports a
 * string result through onSuccess. The service address string is fixed in the constructor.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Vip.Proxy
{
    public class ZalbenixVipEnrollMoreServiceProxy : PageServiceProxy
    {
        public ZalbenixVipEnrollMoreServiceProxy()
            : base("CarpaServer/CarpaServer.Vip.ZalbenixVipEnrollMoreService.ajax")
        {
        }

        public void SaveData(IHashObject data, WebServiceSucceedEventHandler<string> onSuccess) 
        {
            this.Invoke<string>("SaveData", 
                                new HashObject("data" , data), 
                                onSuccess, 
                                null);
        }



    }
}
