/*
 * Client proxy for a product upload service at a fixed server path. Each of its four calls,
 * UploadProducet, UploadMoreProducet, UploadProducetPic and GetProducets, takes one IHashObject
 * sent under the key data. Each comes in both a callback form and a blocking form. The two upload
 * calls yield an int, GetProducets yields a list, and UploadProducetPic uses the untyped Invoke
 * with no result.
 */
using Carpa.Collections;

namespace CarpaServer.Belvovel.Proxy
{
    public class UploadProducteServiceProxy : Carpa.Net.PageServiceProxy
    {
        public UploadProducteServiceProxy() : base("CarpaServer/CarpaServer.Belvovel.UploadProducteService.ajax") { }
        /// <summary>
        /// Wraps data in a one-entry HashObject and passes the int result to onSuccess.
        /// </summary>
        public void UploadProducet(IHashObject data, Carpa.Net.WebServiceSucceedEventHandler<int> onSuccess)
        {
            string m = "UploadProducet";
            string[] n = new string[1];
            n[0] = "data";
            object[] p = new object[1];
            p[0] = data;
            base.Invoke<int>(m, new HashObject(n, p), onSuccess);
        }
        public int UploadProducet(IHashObject data)
        {
            string m = "UploadProducet";
            string[] n = new string[1];
            n[0] = "data";
            object[] p = new object[1];
            p[0] = data;
            return base.Invoke<int>(m, new HashObject(n, p));
        }
        /// <summary>
        /// Same shape as UploadProducet, with a different method name sent to the server.
        /// </summary>
        public void UploadMoreProducet(IHashObject data, Carpa.Net.WebServiceSucceedEventHandler<int> onSuccess)
        {
            string m = "UploadMoreProducet";
            string[] n = new string[1];
            n[0] = "data";
            object[] p = new object[1];
            p[0] = data;
            base.Invoke<int>(m, new HashObject(n, p), onSuccess);
        }
        public int UploadMoreProducet(IHashObject data)
        {
            string m = "UploadMoreProducet";
            string[] n = new string[1];
            n[0] = "data";
            object[] p = new object[1];
            p[0] = data;
            return base.Invoke<int>(m, new HashObject(n, p));
        }
        /// <summary>
        /// Uses the non-generic Invoke, so onSuccess carries no typed result.
        /// </summary>
        public void UploadProducetPic(IHashObject data, Carpa.Net.WebServiceSucceedEventHandler onSuccess)
        {
            string m = "UploadProducetPic";
            string[] n = new string[1];
            n[0] = "data";
            object[] p = new object[1];
            p[0] = data;
            base.Invoke(m, new HashObject(n, p), onSuccess);
        }
        /// <summary>
        /// Blocking form with nothing to return; it completes when the base Invoke does.
        /// </summary>
        public void UploadProducetPic(IHashObject data)
        {
            string m = "UploadProducetPic";
            string[] n = new string[1];
            n[0] = "data";
            object[] p = new object[1];
            p[0] = data;
            base.Invoke(m, new HashObject(n, p));
        }
        /// <summary>
        /// The result is an untyped IList, so callers must cast its items to use them.
        /// </summary>
        public void GetProducets(IHashObject data, Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
        {
            string m = "GetProducets";
            string[] n = new string[1];
            n[0] = "data";
            object[] p = new object[1];
            p[0] = data;
            base.Invoke<System.Collections.IList>(m, new HashObject(n, p), onSuccess);
        }
        /// <summary>
        /// Blocking form returning the same list.
        /// </summary>
        public System.Collections.IList GetProducets(IHashObject data)
        {
            string m = "GetProducets";
            string[] n = new string[1];
            n[0] = "data";
            object[] p = new object[1];
            p[0] = data;
            return base.Invoke<System.Collections.IList>(m, new HashObject(n, p));
        }
    }
}
