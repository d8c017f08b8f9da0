/*
 * Client proxy whose calls fall into two shapes: ones keyed by a ptypeid string and ones carrying
 * a single hash object under "obj". Each builds a HashObject from parallel name and value arrays
 * and passes it, with a method-name string, to the inherited Invoke. Most calls come in pairs: a
 * callback overload that returns void and a plain overload that returns the result. AddCategory,
 * Add, Save and DelImg have only the callback form.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.QP.Base.Proxy {
    public class PtypeEditServiceProxy : PageServiceProxy {

        public PtypeEditServiceProxy() :
            base("CarpaServer/CarpaServer.QP.Base.PtypeEditService.ajax") {
        }

        /// <summary>
        /// The id is sent as a string under "ptypeid", and the hash object returned through the
        /// callback is not inspected here.
        /// </summary>
        public void GetDeletedandstopbuyById(string ptypeid, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
            string __methodName = "GetDeletedandstopbuyById";
            string[] __paramNames = new string[] { "ptypeid" };
            object[] __paramValues = new object[] { ptypeid };
            Invoke<IHashObject>(__methodName, new HashObject(__paramNames, __paramValues), onSuccess);
        }

        /// <summary>
        /// Returns the same hash object directly, for callers that need it before going on.
        /// </summary>
        public IHashObject GetDeletedandstopbuyById(string ptypeid) {
            string __methodName = "GetDeletedandstopbuyById";
            string[] __paramNames = new string[] { "ptypeid" };
            object[] __paramValues = new object[] { ptypeid };
            return Invoke<IHashObject>(__methodName, new HashObject(__paramNames, __paramValues));
        }
        
        /// <summary>
        /// Unlike CorpEditServiceProxy's GetImgList, this one sends a ptypeid argument.
        /// </summary>
        public void GetImgList(string ptypeid, WebServiceSucceedEventHandler<System.Collections.IList> onSuccess) {
            string __methodName = "GetImgList";
            string[] __paramNames = new string[] { "ptypeid" };
            object[] __paramValues = new object[] { ptypeid };
            Invoke<System.Collections.IList>(__methodName, new HashObject(__paramNames, __paramValues), onSuccess);
        }

        /// <summary>
        /// Returns an untyped IList, so callers must cast its elements themselves.
        /// </summary>
        public System.Collections.IList GetImgList(string ptypeid) {
            string __methodName = "GetImgList";
            string[] __paramNames = new string[] { "ptypeid" };
            object[] __paramValues = new object[] { ptypeid };
            return Invoke<System.Collections.IList>(__methodName, new HashObject(__paramNames, __paramValues));
        }
        
        /// <summary>
        /// Uses the non-generic Invoke and handler, so no typed result is produced for the caller.
        /// </summary>
        public void DelTemp(string ptypeid, WebServiceSucceedEventHandler onSuccess) {
            string __methodName = "DelTemp";
            string[] __paramNames = new string[] { "ptypeid" };
            object[] __paramValues = new object[] { ptypeid };
            Invoke(__methodName, new HashObject(__paramNames, __paramValues), onSuccess);
        }

        /// <summary>
        /// This form of DelTemp also returns void and differs only in taking no handler.
        /// </summary>
        public void DelTemp(string ptypeid) {
            string __methodName = "DelTemp";
            string[] __paramNames = new string[] { "ptypeid" };
            object[] __paramValues = new object[] { ptypeid };
            Invoke(__methodName, new HashObject(__paramNames, __paramValues));
        }
        
        /// <summary>
        /// The result is a string rather than a bool, and this proxy leaves its meaning to the
        /// caller.
        /// </summary>
        public void ExistsFullName(IHashObject obj, WebServiceSucceedEventHandler<string> onSuccess) {
            string __methodName = "ExistsFullName";
            string[] __paramNames = new string[] { "obj" };
            object[] __paramValues = new object[] { obj };
            Invoke<string>(__methodName, new HashObject(__paramNames, __paramValues), onSuccess);
        }

        /// <summary>
        /// Sends the same request as above, with the string returned directly.
        /// </summary>
        public string ExistsFullName(IHashObject obj) {
            string __methodName = "ExistsFullName";
            string[] __paramNames = new string[] { "obj" };
            object[] __paramValues = new object[] { obj };
            return Invoke<string>(__methodName, new HashObject(__paramNames, __paramValues));
        }
        
        /// <summary>
        /// ExistsEntryCode has no counterpart in the area and account-type proxies, and it sends
        /// obj just like ExistsFullName.
        /// </summary>
        public void ExistsEntryCode(IHashObject obj, WebServiceSucceedEventHandler<string> onSuccess) {
            string __methodName = "ExistsEntryCode";
            string[] __paramNames = new string[] { "obj" };
            object[] __paramValues = new object[] { obj };
            Invoke<string>(__methodName, new HashObject(__paramNames, __paramValues), onSuccess);
        }

        public string ExistsEntryCode(IHashObject obj) {
            string __methodName = "ExistsEntryCode";
            string[] __paramNames = new string[] { "obj" };
            object[] __paramValues = new object[] { obj };
            return Invoke<string>(__methodName, new HashObject(__paramNames, __paramValues));
        }
        
        /// <summary>
        /// AddCategory, Add and Save each send one "obj" entry and take a bool through the
        /// callback, and they differ only in the method-name string.
        /// </summary>
        public void AddCategory(IHashObject obj, WebServiceSucceedEventHandler<bool> onSuccess) {
            string __methodName = "AddCategory";
            string[] __paramNames = new string[] { "obj" };
            object[] __paramValues = new object[] { obj };
            Invoke<bool>(__methodName, new HashObject(__paramNames, __paramValues), onSuccess);
        }

        public void Add(IHashObject obj, WebServiceSucceedEventHandler<bool> onSuccess) {
            string __methodName = "Add";
            string[] __paramNames = new string[] { "obj" };
            object[] __paramValues = new object[] { obj };
            Invoke<bool>(__methodName, new HashObject(__paramNames, __paramValues), onSuccess);
        }
        
        /// <summary>
        /// The string result is delivered to onSuccess, typed by the Invoke type argument.
        /// </summary>
        public void ExistsUserCode(IHashObject obj, WebServiceSucceedEventHandler<string> onSuccess) {
            string __methodName = "ExistsUserCode";
            string[] __paramNames = new string[] { "obj" };
            object[] __paramValues = new object[] { obj };
            Invoke<string>(__methodName, new HashObject(__paramNames, __paramValues), onSuccess);
        }

        /// <summary>
        /// Returns the string directly instead of through a callback.
        /// </summary>
        public string ExistsUserCode(IHashObject obj) {
            string __methodName = "ExistsUserCode";
            string[] __paramNames = new string[] { "obj" };
            object[] __paramValues = new object[] { obj };
            return Invoke<string>(__methodName, new HashObject(__paramNames, __paramValues));
        }
        
        public void Save(IHashObject obj, WebServiceSucceedEventHandler<bool> onSuccess) {
            string __methodName = "Save";
            string[] __paramNames = new string[] { "obj" };
            object[] __paramValues = new object[] { obj };
            Invoke<bool>(__methodName, new HashObject(__paramNames, __paramValues), onSuccess);
        }
        
        /// <summary>
        /// DelImg here sends obj and returns a hash object through the callback, unlike the
        /// argument-free DelImg in CorpEditServiceProxy.
        /// </summary>
        public void DelImg(IHashObject obj, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
            string __methodName = "DelImg";
            string[] __paramNames = new string[] { "obj" };
            object[] __paramValues = new object[] { obj };
            Invoke<IHashObject>(__methodName, new HashObject(__paramNames, __paramValues), onSuccess);
        }
   }
}
