using System.Collections;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Base.Proxy
{
    /// <summary>
    /// Proxy of the page service CarpaServer.Base.PtypelineService, as the client page that uses it calls it.
    /// </summary>
    public class PtypelineServiceProxy : PageServiceProxy
    {
        public PtypelineServiceProxy() : base("CarpaServer/CarpaServer.Base.PtypelineService.ajax") { }

        public void CreateBarcode(IHashObject data)
        {
            Invoke("CreateBarcode", new HashObject(new string[] {"data"}, data));
        }

        public void StopBuy(string ptypeid, int val, WebServiceSucceedEventHandler onSuccess)
        {
            Invoke("StopBuy", new HashObject(new string[] {"ptypeid", "val"}, new object[] {ptypeid, val}), onSuccess);
        }

        public bool IsHaveStock(string ptypeid)
        {
            return Invoke<bool>("IsHaveStock", new HashObject(new string[] {"ptypeid"}, ptypeid));
        }

        public void UpdateCache()
        {
            Invoke("UpdateCache", new HashObject());
        }

        public void GetPath(string typeId, WebServiceSucceedEventHandler<string> onSuccess)
        {
            Invoke<string>("GetPath", new HashObject(new string[] {"typeId"}, typeId), onSuccess);
        }

        public void Delete(IHashObject obj, string pagerId, WebServiceSucceedEventHandler<bool> onSuccess)
        {
            Invoke<bool>("Delete", new HashObject(new string[] {"obj", "pagerId"}, new object[] {obj, pagerId}), onSuccess);
        }

        public void Stop(IHashObject obj, string pagerId, WebServiceSucceedEventHandler<bool> onSuccess)
        {
            Invoke<bool>("Stop", new HashObject(new string[] {"obj", "pagerId"}, new object[] {obj, pagerId}), onSuccess);
        }

        public void Start(IHashObject obj, string pagerId, WebServiceSucceedEventHandler<bool> onSuccess)
        {
            Invoke<bool>("Start", new HashObject(new string[] {"obj", "pagerId"}, new object[] {obj, pagerId}), onSuccess);
        }

        public void AllDelete(WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            Invoke<IHashObject>("AllDelete", new HashObject(), onSuccess);
        }

        public void PtypeBatchRevise(string stypeid, bool ifTextFirst, IHashObject data)
        {
            Invoke("PtypeBatchRevise", new HashObject(new string[] {"stypeid", "ifTextFirst", "data"}, new object[] {stypeid, ifTextFirst, data}));
        }
    }
}
