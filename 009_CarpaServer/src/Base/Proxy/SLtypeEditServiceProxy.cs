using System.Collections;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Base.Proxy
{
    /// <summary>
    /// Proxy of the base-info edit page CarpaServer.Base.SLtypeEditService (its page action is CarpaClient.Base.SLtypeEditAction).
    /// </summary>
    public class SLtypeEditServiceProxy : PageServiceProxy
    {
        public SLtypeEditServiceProxy() : base("CarpaServer/CarpaServer.Base.SLtypeEditService.ajax") { }

        public void SaveSLtypeDataCreate(IHashObject data, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            Invoke<IHashObject>("SaveSLtypeDataCreate", new HashObject(new string[] {"data"}, data), onSuccess);
        }

        public void SaveSLtypeDataModify(IHashObject data, WebServiceSucceedEventHandler onSuccess)
        {
            Invoke("SaveSLtypeDataModify", new HashObject(new string[] {"data"}, data), onSuccess);
        }
    }
}
