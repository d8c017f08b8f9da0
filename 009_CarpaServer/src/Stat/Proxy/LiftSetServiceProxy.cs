/*
 * Client proxy for the LiftSetService .ajax path. Save nests the caller's object under the key obj
 * and passes the returned IHashObject to onSuccess.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Stat.Proxy
{
    public class LiftSetServiceProxy : PageServiceProxy
    {
        public LiftSetServiceProxy()
            : base("CarpaServer/CarpaServer.Stat.LiftSetService.ajax")
        {
        }

        public void Save(IHashObject obj, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            Invoke<IHashObject>("Save", new HashObject("obj", obj), onSuccess, null);
        }
    }
}
