/*
 * Forwards save, delete, stop, start, path lookup, cache update, export and batch-revise calls to
 * the BtypeQueryResultService ajax endpoint. Each method packs its arguments into a HashObject
 * from a names array and a values array paired by position, so each key must match the parameter
 * name the service expects. Callback overloads pass onSuccess and null to Invoke. The other
 * overloads call Invoke<T> and return the result to the caller, except UpdateCache, which returns
 * nothing.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Base.Proxy {
    public class BtypeQueryResultServiceProxy : PageServiceProxy {
        public BtypeQueryResultServiceProxy() : base("CarpaServer/CarpaServer.Base.BtypeQueryResultService.ajax") {}

        public void Save(IHashObject obj, WebServiceSucceedEventHandler<bool> onSuccess) {
            this.Invoke("Save", new HashObject(new string[] { "obj" }, new object[] { obj }), onSuccess, null);
        }

        public void GetPath(string typeId, WebServiceSucceedEventHandler<string> onSuccess) {
            this.Invoke("GetPath", new HashObject(new string[] { "typeId" }, new object[] { typeId }), onSuccess, null);
        }

        /// <summary>
        /// Does the same call as the overload above, but returns the path string instead of passing
        /// it to a callback.
        /// </summary>
        public string GetPath(string typeId){
            return this.Invoke<string>("GetPath", new HashObject(new string[] { "typeId" }, new object[] { typeId }));
        }

        public void Delete(IHashObject obj, string pagerId, WebServiceSucceedEventHandler<bool> onSuccess) {
            this.Invoke("Delete", new HashObject(new string[] { "obj", "pagerId" }, new object[] { obj, pagerId }), onSuccess, null);
        }

        /// <summary>
        /// The stop flag is sent alongside obj and pagerId, while Start sends only those two
        /// values.
        /// </summary>
        public void Stop(IHashObject obj, string pagerId, bool stop, WebServiceSucceedEventHandler<bool> onSuccess) {
            this.Invoke("Stop", new HashObject(new string[] { "obj", "pagerId", "stop" }, new object[] { obj, pagerId, stop }), onSuccess, null);
        }

        public void Start(IHashObject obj, string pagerId, WebServiceSucceedEventHandler<bool> onSuccess) {
            this.Invoke("Start", new HashObject(new string[] { "obj", "pagerId" }, new object[] { obj, pagerId }), onSuccess, null);
        }

        /// <summary>
        /// Sends an empty HashObject, so the call carries no arguments. The non-generic handler
        /// gets no result value.
        /// </summary>
        public void UpdateCache(WebServiceSucceedEventHandler onSuccess) {
            this.Invoke("UpdateCache", new HashObject(),onSuccess,null);
        }

        public void UpdateCache(){
            this.Invoke("UpdateCache", new HashObject());
        }

        public void Export(string filepath, IHashObject queryParam, string usercode, WebServiceSucceedEventHandler<string> onSuccess) {
            this.Invoke("Export", new HashObject(new string[] { "filepath", "queryParam", "usercode" }, new object[] { filepath, queryParam, usercode }), onSuccess, null);
        }

        public void BtypeBatchRevise(IHashObject obj, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
            this.Invoke("BtypeBatchRevise", new HashObject(new string[] { "obj" }, new object[] { obj }), onSuccess, null);
        }

        /// <summary>
        /// Returns the service's result map directly rather than through onSuccess.
        /// </summary>
        public IHashObject BtypeBatchRevise(IHashObject obj){
            return this.Invoke<IHashObject>("BtypeBatchRevise", new HashObject(new string[] { "obj" }, new object[] { obj }));
        }

        public void IsBtypeAll(WebServiceSucceedEventHandler<bool> onSuccess) {
            this.Invoke("IsBtypeAll", new HashObject(),onSuccess,null);
        }

        /// <summary>
        /// Returns the service's bool answer to the caller instead of passing it to a callback.
        /// </summary>
        public bool IsBtypeAll(){
            return this.Invoke<bool>("IsBtypeAll", new HashObject());
        }
    }
}
