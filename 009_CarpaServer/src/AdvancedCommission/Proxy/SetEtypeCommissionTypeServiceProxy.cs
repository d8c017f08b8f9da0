/*
 * Proxy for the SetEtypeCommissionTypeService endpoint. AddEtypeCommission, AddandDel and DelEtype
 * each send one HashObject nested under a single key and report completion through a handler that
 * carries no value. RefreshTreeView takes no arguments and sends an empty HashObject. It yields a
 * HashObject either through onSuccess or as a return value.
 */
using Carpa.Net;
using Carpa.Collections;
using Carpa;

namespace CarpaServer.AdvancedCommission.Proxy
{
    public class SetEtypeCommissionTypeServiceProxy : PageServiceProxy
    {
        public SetEtypeCommissionTypeServiceProxy()
            : base("CarpaServer/CarpaServer.AdvancedCommission.SetEtypeCommissionTypeService.ajax")
        {
        }
        /// <summary>
        /// The key here is data, while AddandDel and DelEtype below use obj.
        /// </summary>
        public  void AddEtypeCommission(IHashObject data, WebServiceSucceedEventHandler onSuccess)
        {
            Invoke("AddEtypeCommission", new HashObject(new string[1] { "data" }, new object[1] { data }), onSuccess);
        }
        public void AddandDel(IHashObject obj, WebServiceSucceedEventHandler onSuccess)
        {
            Invoke("AddandDel", new HashObject(new string[1] { "obj" }, new object[1] { obj }), onSuccess);
        }

        public void DelEtype(IHashObject obj, WebServiceSucceedEventHandler onSuccess)
        {
            Invoke("DelEtype", new HashObject(new string[1] { "obj" }, new object[1] { obj }), onSuccess);
        }

        public void RefreshTreeView(WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            Invoke<IHashObject>("RefreshTreeView", new HashObject(), onSuccess);
        }

        public IHashObject RefreshTreeView()
        {
            return Invoke<IHashObject>("RefreshTreeView", new HashObject());
        }

        
    }
}
