/*
 * Proxy with one callback-only call, UpdatePerson, which sends a data hash under a single key and
 * receives a bool through the handler.
 */
using Carpa.Net;

namespace CarpaServer.Repair.Proxy
{
    public class WxPersonServiceProxy : PageServiceProxy
    {
        public WxPersonServiceProxy()
            : base("CarpaServer/CarpaServer.Repair.WxPersonService.ajax")
        {
        }

        public void UpdatePerson(Carpa.Collections.IHashObject data, Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess)
        {
            base.Invoke("UpdatePerson", new Carpa.Collections.HashObject(new string[] { "data" }, new object[] { data }), onSuccess);
        }
    }
}
