/*
 * Points the base page proxy at its .ajax address and adds SavePriceSettings, which sends the
 * whole listData IList under one key and reports an int.
 */
using System.Collections;
using Carpa.Collections;
using Carpa.Net;


namespace CarpaServer.PriceSet.Proxy
{
    public class UCreatePriceServiceProxy : PageServiceProxy
    {
        public UCreatePriceServiceProxy()
            : base("CarpaServer/CarpaServer.PriceSet.UCreatePriceService.ajax")
        {
        }

        public void SavePriceSettings(IList listData, WebServiceSucceedEventHandler<int> onSuccess)
        {
            base.Invoke<int>("SavePriceSettings", new HashObject(new string[] { "listData" }, listData), onSuccess, null);
        }
    }
}
