/*
 * Client proxy for a department list service at a fixed server path. Each call packs its arguments
 * into a HashObject keyed by parameter name and passes it, with the method name, to the base
 * Invoke. Overloads that take onSuccess hand the typed result to that callback, and overloads
 * without it return the result directly. GetPath, GetTypeidAll, BatchDeleteBase and UpdateCache
 * have both forms, while Delete, Stop and Start exist only with a callback.
 */
using Carpa.Collections;

namespace CarpaServer.Base.Proxy
{
    public class DeptListServiceProxy : Carpa.Net.PageServiceProxy
    {
        public DeptListServiceProxy() : base("CarpaServer/CarpaServer.Base.DeptListService.ajax") { }
        /// <summary>
        /// Sends typeId as the only argument; the string result arrives through onSuccess.
        /// </summary>
        public void GetPath(string typeId, Carpa.Net.WebServiceSucceedEventHandler<string> onSuccess)
        {
            string m = "GetPath";
            // n and p are parallel: the key at each index in n names the value at the same index
            // in p.
            string[] n = new string[1];
            n[0] = "typeId";
            object[] p = new object[1];
            p[0] = typeId;
            base.Invoke<string>(m, new HashObject(n, p), onSuccess);
        }
        /// <summary>
        /// The same path, returned when the call completes.
        /// </summary>
        public string GetPath(string typeId)
        {
            // Builds the key and value arrays inline rather than in locals, but sends the same
            // GetPath call with the same single typeId entry.
            return base.Invoke<string>("GetPath", new HashObject(new string[] { "typeId" }, new object[] { typeId }));
        }
        /// <summary>
        /// Sends the record to delete together with pagerId; the bool result reaches onSuccess.
        /// </summary>
        public void Delete(IHashObject obj, string pagerId, Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess)
        {
            string m = "Delete";
            string[] n = new string[2];
            n[0] = "obj";
            n[1] = "pagerId";
            object[] p = new object[2];
            p[0] = obj;
            p[1] = pagerId;
            base.Invoke<bool>(m, new HashObject(n, p), onSuccess);
        }
        public void GetTypeidAll(string typeid, Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
        {
            string m = "GetTypeidAll";
            string[] n = new string[1];
            n[0] = "typeid";
            object[] p = new object[1];
            p[0] = typeid;
            base.Invoke<System.Collections.IList>(m, new HashObject(n, p), onSuccess);
        }
        /// <summary>
        /// Blocking form of GetTypeidAll: same method name and typeid key, but the list comes back
        /// as the return value.
        /// </summary>
        public System.Collections.IList GetTypeidAll(string typeid)
        {
            string m = "GetTypeidAll";
            string[] n = new string[1];
            n[0] = "typeid";
            object[] p = new object[1];
            p[0] = typeid;
            return base.Invoke<System.Collections.IList>(m, new HashObject(n, p));
        }
        /// <summary>
        /// Sends obj and count under their own names; the int result goes to onSuccess.
        /// </summary>
        public void BatchDeleteBase(IHashObject obj, int count, Carpa.Net.WebServiceSucceedEventHandler<int> onSuccess)
        {
            string m = "BatchDeleteBase";
            string[] n = new string[2];
            n[0] = "obj";
            n[1] = "count";
            object[] p = new object[2];
            p[0] = obj;
            p[1] = count;
            base.Invoke<int>(m, new HashObject(n, p), onSuccess);
        }
        public int BatchDeleteBase(IHashObject obj, int count)
        {
            string m = "BatchDeleteBase";
            string[] n = new string[2];
            n[0] = "obj";
            n[1] = "count";
            object[] p = new object[2];
            p[0] = obj;
            p[1] = count;
            return base.Invoke<int>(m, new HashObject(n, p));
        }
        /// <summary>
        /// Unlike Start, Stop carries an extra stop flag as a third entry alongside obj and
        /// pagerId.
        /// </summary>
        public void Stop(IHashObject obj, string pagerId, bool stop, Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess)
        {
            string m = "Stop";
            string[] n = new string[3];
            n[0] = "obj";
            n[1] = "pagerId";
            n[2] = "stop";
            object[] p = new object[3];
            p[0] = obj;
            p[1] = pagerId;
            p[2] = stop;
            base.Invoke<bool>(m, new HashObject(n, p), onSuccess);
        }
        public void Start(IHashObject obj, string pagerId, Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess)
        {
            string m = "Start";
            string[] n = new string[2];
            n[0] = "obj";
            n[1] = "pagerId";
            object[] p = new object[2];
            p[0] = obj;
            p[1] = pagerId;
            base.Invoke<bool>(m, new HashObject(n, p), onSuccess);
        }
        /// <summary>
        /// UpdateCache takes no arguments, so it sends an empty HashObject and uses the untyped
        /// Invoke, which gives no result value to the callback.
        /// </summary>
        public void UpdateCache(Carpa.Net.WebServiceSucceedEventHandler onSuccess)
        {
            base.Invoke("UpdateCache", new HashObject(), onSuccess);
        }
        /// <summary>
        /// Same empty-argument call without a callback.
        /// </summary>
        public void UpdateCache()
        {
            base.Invoke("UpdateCache", new HashObject());
        }
    }
}
