/*
 * Client proxy for the AssetBusinessTypeListService path, exposing doGetTemplet, doSave and
 * GetAccountIdentity. doGetTemplet and GetAccountIdentity each come in two forms: one hands the
 * IHashObject result to an onSuccess callback, and the other returns it to the caller. doSave has
 * only the callback form. Each call wraps its arguments in a HashObject keyed by name.
 */
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Base.Proxy
{
    public class AssetBusinessTypeListServiceProxy : PageServiceProxy
    {
        public AssetBusinessTypeListServiceProxy()
            : base("CarpaServer/CarpaServer.Base.AssetBusinessTypeListService.ajax")
        {
        }

        public void doGetTemplet(IHashObject param, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            // The single key "param" wraps the whole IHashObject, so the caller's object is nested
            // one level down in the request rather than sent as top-level fields.
            base.Invoke<IHashObject>("doGetTemplet", new HashObject(new string[] { "param" }, new object[] { param }), onSuccess);
        }


        public IHashObject doGetTemplet(IHashObject param)
        {
            // Returning form that uses the same method name and "param" key as the callback
            // overload above.
            return base.Invoke<IHashObject>("doGetTemplet", new HashObject(new string[] { "param" }, new object[] { param }));
        }

        public void doSave(System.Collections.IList list, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {

            // The list is sent as one value under the key "list", with its items passed as given.
            base.Invoke<IHashObject>("doSave", new HashObject(new string[] { "list" }, new object[] { list }), onSuccess);


        }

        public void GetAccountIdentity(IHashObject data, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            base.Invoke<IHashObject>("GetAccountIdentity", new HashObject(new string[] { "data" }, new object[] { data }), onSuccess);
        }
        /// <summary>
        /// 获取账套初始资产类ID;
        /// </summary>
        /// <param name="onSuccess"></param>
        public IHashObject GetAccountIdentity(IHashObject data)
        {
            // Uses the same method name and "data" key as the callback overload, so both forms
            // reach the same server operation.
            return this.Invoke<IHashObject>("GetAccountIdentity", new HashObject(new string[] { "data" }, new object[] { data }));
        }
    }
}
