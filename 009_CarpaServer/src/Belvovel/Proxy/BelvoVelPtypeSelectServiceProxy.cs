/*
 * Proxy with two operations, both callback-only. CheckBtypeIsBindPtype delivers a bool, while Save
 * uses the non-generic handler, so no typed result reaches the caller.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Belvovel.Proxy
{
    public class BelvoVelPtypeSelectServiceProxy : Carpa.Net.PageServiceProxy
    {
        public BelvoVelPtypeSelectServiceProxy()
            : base("CarpaServer/CarpaServer.Belvovel.BelvoVelPtypeSelectService.ajax")
        { }
        /// <summary>
        /// Like Save, this wraps the whole argument under the single key "data" and passes null as
        /// Invoke's last argument.
        /// </summary>
        public void CheckBtypeIsBindPtype(IHashObject data, WebServiceSucceedEventHandler<bool> onSuccess)
        {
            base.Invoke("CheckBtypeIsBindPtype", new HashObject(new string[] { "data" }, new object[] { data }), onSuccess, null);
        }
        public void Save(IHashObject data, WebServiceSucceedEventHandler onSuccess)
        {
            base.Invoke("Save", new HashObject(new string[] { "data" }, new object[] { data }), onSuccess, null);
        }
    }
}
