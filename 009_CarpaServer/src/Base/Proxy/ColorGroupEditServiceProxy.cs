/*
 * Wraps one .ajax service address for the base page proxy. Each method packs its arguments into a
 * HashObject under literal key names and forwards them through the base Invoke, either with a
 * callback or, for ExistsUserCode, also returning the result directly.
 */
using System.Collections;
using Carpa.Collections;
using Carpa.Net;


namespace CarpaServer.Base.Proxy
{
    public class ColorGroupEditServiceProxy : PageServiceProxy
    {
        public ColorGroupEditServiceProxy()
            : base("CarpaServer/CarpaServer.Base.ColorGroupEditService.ajax")
        {
        }

        public void ExistsUserCode(IHashObject obj, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            base.Invoke<IHashObject>("ExistsUserCode", new HashObject(new string[] { "obj" }, obj), onSuccess, null);
        }

        public IHashObject ExistsUserCode(IHashObject obj)
        {
            return base.Invoke<IHashObject>("ExistsUserCode", new HashObject(new string[] { "obj" }, obj));
        }

        public void Save(IList listdata, IHashObject data, WebServiceSucceedEventHandler<int> onSuccess)
        {
            // Keys and values are listed in the same order, so listdata goes under "listdata" and
            // data under "data".
            base.Invoke<int>("Save", new HashObject(new string[] { "listdata", "data" }, new object[] { listdata, data }), onSuccess, null);
        }
    }
}
