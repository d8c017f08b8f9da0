/*
 * Points the base page proxy at its .ajax address and adds two calls: GetGoodsSetting sends opId
 * and btypeId and gets an IHashObject, and SaveData sends one data object and gets an int.
 */
using Carpa.Collections;
using Carpa.Net;


namespace CarpaServer.Service.Proxy
{
    public class BackEditServiceProxy : PageServiceProxy
    {
        public BackEditServiceProxy()
            : base("CarpaServer/CarpaServer.Service.BackEditService.ajax")
        {
        }
        public void GetGoodsSetting(int opId, string btypeId, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            // The values follow the key array directly, in key order.
            base.Invoke<IHashObject>("GetGoodsSetting", new HashObject(new string[] { "opId", "btypeId" }, opId, btypeId), onSuccess, null);
        }

        public void SaveData(IHashObject data, WebServiceSucceedEventHandler<int> onSuccess)
        {
            base.Invoke<int>("SaveData", new HashObject(new string[] { "data" }, data), onSuccess, null);
        }

    }
}
