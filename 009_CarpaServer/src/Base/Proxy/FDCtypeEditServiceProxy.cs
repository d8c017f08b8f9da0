using System.Collections;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Base.Proxy
{
    /// <summary>
    /// Proxy of the base-info edit page CarpaServer.Base.FDCtypeEditService (its page action is CarpaClient.Base.FDCtypeEditAction).
    /// </summary>
    public class FDCtypeEditServiceProxy : PageServiceProxy
    {
        public FDCtypeEditServiceProxy() : base("CarpaServer/CarpaServer.Base.FDCtypeEditService.ajax") { }

        public string LoadAtypeRelate(string typeid)
        {
            return Invoke<string>("LoadAtypeRelate", new HashObject(new string[] {"typeid"}, typeid));
        }

        public void SaveFDCtypeDataCreate(IHashObject data, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            Invoke<IHashObject>("SaveFDCtypeDataCreate", new HashObject(new string[] {"data"}, data), onSuccess);
        }

        public void SaveFDCtypeDataModify(IHashObject data, WebServiceSucceedEventHandler onSuccess)
        {
            Invoke("SaveFDCtypeDataModify", new HashObject(new string[] {"data"}, data), onSuccess);
        }
    }
}
