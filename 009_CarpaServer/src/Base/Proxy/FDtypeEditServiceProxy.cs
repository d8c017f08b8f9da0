using System.Collections;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Base.Proxy
{
    /// <summary>
    /// Proxy of the base-info edit page CarpaServer.Base.FDtypeEditService (its page action is CarpaClient.Base.FDtypeEditAction).
    /// </summary>
    public class FDtypeEditServiceProxy : PageServiceProxy
    {
        public FDtypeEditServiceProxy() : base("CarpaServer/CarpaServer.Base.FDtypeEditService.ajax") { }

        public void SaveFDtypeDataCreate(IHashObject data, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            Invoke<IHashObject>("SaveFDtypeDataCreate", new HashObject(new string[] {"data"}, data), onSuccess);
        }

        public void SaveFDtypeDataModify(IHashObject data, WebServiceSucceedEventHandler onSuccess)
        {
            Invoke("SaveFDtypeDataModify", new HashObject(new string[] {"data"}, data), onSuccess);
        }
    }
}
