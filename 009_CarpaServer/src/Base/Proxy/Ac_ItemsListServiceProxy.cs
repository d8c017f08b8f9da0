/*
 * Wraps Ac_ItemsListService server methods. Each one packs its arguments under fixed key strings
 * in a HashObject and hands it to Invoke with the method name. Where a method has two overloads,
 * the handler form passes onSuccess and null and returns nothing, while the other returns Invoke's
 * result. GetPath, DoUpdate and DoAllowCategory exist only in handler form. The names and values
 * arrays pair by position, so reordering one without the other sends values under the wrong keys.
 */
#pragma warning disable 1591

namespace CarpaServer.Base.Proxy {
    using System.Collections;
    using Carpa;
    using Carpa.Collections;
    using Carpa.Net;

    public class Ac_ItemsListServiceProxy : PageServiceProxy {
        
        public Ac_ItemsListServiceProxy() : 
                base("CarpaServer/CarpaServer.Base.Ac_ItemsListService.ajax") {
            }
        
        /// <summary>
        /// nParid is sent as a string under the key "nParid", and onSuccess is typed for a string
        /// result.
        /// </summary>
        public void GetPath(string nParid, WebServiceSucceedEventHandler<string> onSuccess) {
            this.Invoke<string>("GetPath", new HashObject(new string[] {
                        "nParid"}, new object[] {
                        nParid}), onSuccess, null);
        }
        
        public void DoUpdate(IHashObject data, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
            this.Invoke<IHashObject>("DoUpdate", new HashObject(new string[] {
                        "data"}, new object[] {
                        data}), onSuccess, null);
        }
        
        /// <summary>
        /// Sends data whole under the key "data"; the result is typed as a string.
        /// </summary>
        public void SyncAccountInfo(IHashObject data, WebServiceSucceedEventHandler<string> onSuccess) {
            this.Invoke<string>("SyncAccountInfo", new HashObject(new string[] {
                        "data"}, new object[] {
                        data}), onSuccess, null);
        }
        
        public string SyncAccountInfo(IHashObject data) {
            return this.Invoke<string>("SyncAccountInfo", new HashObject(new string[] {
                        "data"}, new object[] {
                        data}));
        }
        
        /// <summary>
        /// nid is typed object, so this proxy places no type constraint on what the caller passes.
        /// The result is typed as an IList.
        /// </summary>
        public void GetDetails(object nid, WebServiceSucceedEventHandler<IList> onSuccess) {
            this.Invoke<IList>("GetDetails", new HashObject(new string[] {
                        "nid"}, new object[] {
                        nid}), onSuccess, null);
        }
        
        /// <summary>
        /// Returns the IList directly instead of through a handler.
        /// </summary>
        public IList GetDetails(object nid) {
            return this.Invoke<IList>("GetDetails", new HashObject(new string[] {
                        "nid"}, new object[] {
                        nid}));
        }
        
        public void GetVerifyidByStypeID(string stypeid, WebServiceSucceedEventHandler<string> onSuccess) {
            this.Invoke<string>("GetVerifyidByStypeID", new HashObject(new string[] {
                        "stypeid"}, new object[] {
                        stypeid}), onSuccess, null);
        }
        
        /// <summary>
        /// Returns the string from Invoke directly; the request is the same single "stypeid" entry
        /// as the handler overload.
        /// </summary>
        public string GetVerifyidByStypeID(string stypeid) {
            return this.Invoke<string>("GetVerifyidByStypeID", new HashObject(new string[] {
                        "stypeid"}, new object[] {
                        stypeid}));
        }
        
        /// <summary>
        /// The result is typed as an int for the onSuccess handler.
        /// </summary>
        public void DoAllowCategory(IHashObject data, WebServiceSucceedEventHandler<int> onSuccess) {
            this.Invoke<int>("DoAllowCategory", new HashObject(new string[] {
                        "data"}, new object[] {
                        data}), onSuccess, null);
        }
        
        public void GetTypNameByParID(IHashObject par, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
            this.Invoke<IHashObject>("GetTypNameByParID", new HashObject(new string[] {
                        "par"}, new object[] {
                        par}), onSuccess, null);
        }
        
        /// <summary>
        /// Returns the IHashObject from Invoke directly; par travels whole under the key "par".
        /// </summary>
        public IHashObject GetTypNameByParID(IHashObject par) {
            return this.Invoke<IHashObject>("GetTypNameByParID", new HashObject(new string[] {
                        "par"}, new object[] {
                        par}));
        }
        
        /// <summary>
        /// Uses the non-generic Invoke and the non-generic handler, so this proxy declares no
        /// result type for the call.
        /// </summary>
        public void CheckLimitAddCopyCategory(string parid, string baseType, int type, WebServiceSucceedEventHandler onSuccess) {
            this.Invoke("CheckLimitAddCopyCategory", new HashObject(new string[] {
                        "parid",
                        "baseType",
                        "type"}, new object[] {
                        parid,
                        baseType,
                        type}), onSuccess, null);
        }
        
        /// <summary>
        /// Counterpart with neither a handler nor a return value. The three keys and values mirror
        /// the handler overload in the same order.
        /// </summary>
        public void CheckLimitAddCopyCategory(string parid, string baseType, int type) {
            this.Invoke("CheckLimitAddCopyCategory", new HashObject(new string[] {
                        "parid",
                        "baseType",
                        "type"}, new object[] {
                        parid,
                        baseType,
                        type}));
        }
    }
}
