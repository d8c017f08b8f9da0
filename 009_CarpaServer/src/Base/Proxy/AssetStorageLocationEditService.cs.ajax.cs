/*
 * Client proxy with one handler-only call, DoSave. It sends the whole par object under the key par
 * and receives an int result through onSuccess.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Base.Proxy
{
    public class AssetStorageLocationEditServiceProxy : PageServiceProxy
    {
        public AssetStorageLocationEditServiceProxy() : base("CarpaServer/CarpaServer.Base.AssetStorageLocationEditService.ajax")
        {
        }

        public void DoSave(IHashObject par, WebServiceSucceedEventHandler<int> onSuccess)
        {
            base.Invoke<int>("DoSave", new HashObject(new string[] {"par"}, new object[] { par }), onSuccess);
        }
    }
}
