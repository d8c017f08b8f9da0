/*
 * Proxy for the RepairAutoTypeList service. GetLayerPath and IfHaveAuto each come as a callback
 * overload and a direct-return overload that share the operation name and the typeid key. DelData
 * is callback-only and passes its whole data hash under one key, with an int result. Each call
 * builds its own HashObject, so no state links the calls.
 */
using Carpa.Net;

namespace CarpaServer.QP.Base.Proxy
{
    public class RepairAutoTypeListServiceProxy : PageServiceProxy
    {
        public RepairAutoTypeListServiceProxy()
            : base("CarpaServer/CarpaServer.QP.Base.RepairAutoTypeListService.ajax")
        {
        }

        public void GetLayerPath(string typeid, Carpa.Net.WebServiceSucceedEventHandler<string> onSuccess)
        {
            base.Invoke("GetLayerPath", new Carpa.Collections.HashObject(new string[] { "typeid" }, new object[] { typeid }), onSuccess);
        }

        public string GetLayerPath(string typeid)
        {
            return base.Invoke<string>("GetLayerPath", new Carpa.Collections.HashObject(new string[] { "typeid" }, new object[] { typeid }));
        }

        /// <summary>
        /// Only the callback form exists, so a caller needing the int directly has no overload
        /// here.
        /// </summary>
        public void DelData(Carpa.Collections.IHashObject data, Carpa.Net.WebServiceSucceedEventHandler<int> onSuccess)
        {
            base.Invoke("DelData", new Carpa.Collections.HashObject(new string[] { "data" }, new object[] { data }), onSuccess);
        }

        public void IfHaveAuto(string typeid, Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess)
        {
            base.Invoke("IfHaveAuto", new Carpa.Collections.HashObject(new string[] { "typeid" }, new object[] { typeid }), onSuccess);
        }

        public bool IfHaveAuto(string typeid)
        {
            return base.Invoke<bool>("IfHaveAuto", new Carpa.Collections.HashObject(new string[] { "typeid" }, new object[] { typeid }));
        }
    }
}
