/*
 * Wraps calls to the Common BtypeSelectorService ajax path. Each method packs its arguments into a
 * HashObject keyed by parameter name and hands it to Invoke with the server method name. Overloads
 * that take a callback return nothing and deliver the result to onSuccess. The overloads without a
 * callback return Invoke's result directly. GetBtypeAll exists only in the callback form.
 */
using System.Collections;
using Carpa;
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Common.Proxy
{
    public class BtypeSelectorServiceProxy : PageServiceProxy
    {
        public BtypeSelectorServiceProxy()
            : base("CarpaServer/CarpaServer.Common.BtypeSelectorService.ajax")
        {
        }

        public void GetBtypeAll(IHashObject pageParams, WebServiceSucceedEventHandler<IList> onSuccess)
        {
            // The pageParams object is nested as one value under the pageParams key rather than
            // merged into the argument table.
            this.Invoke<IList>("GetBtypeAll", new HashObject(new string[] { "pageParams" }, new object[] { pageParams }), onSuccess, null);
        }

        public void GetTempBtypeInfo(string btypelx, WebServiceSucceedEventHandler<IList> onSuccess)
        {
            this.Invoke<IList>("GetTempBtypeInfo", new HashObject(new string[] { "btypelx" }, new object[] { btypelx }), onSuccess, null);
        }

        public IList GetTempBtypeInfo(string btypelx)
        {
            return this.Invoke<IList>("GetTempBtypeInfo", new HashObject(new string[] { "btypelx" }, new object[] { btypelx }));
        }

        /// <summary>
        /// Uses the non-generic Invoke and a non-generic handler because no result type is
        /// requested for this call.
        /// </summary>
        public void SaveTempBtypeInfo(IHashObject obj, WebServiceSucceedEventHandler onSuccess)
        {
            this.Invoke("SaveTempBtypeInfo", new HashObject(new string[] { "obj" }, new object[] { obj }), onSuccess, null);
        }

        public void SaveTempBtypeInfo(IHashObject obj)
        {
            this.Invoke("SaveTempBtypeInfo", new HashObject(new string[] { "obj" }, new object[] { obj }));
        }

        public void GetPageInfo(IHashObject queryParams, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            this.Invoke<IHashObject>("GetPageInfo", new HashObject(new string[] { "queryParams" }, new object[] { queryParams }), onSuccess, null);
        }

        public IHashObject GetPageInfo(IHashObject queryParams)
        {
            return this.Invoke<IHashObject>("GetPageInfo", new HashObject(new string[] { "queryParams" }, new object[] { queryParams }));
        }

    }
}
