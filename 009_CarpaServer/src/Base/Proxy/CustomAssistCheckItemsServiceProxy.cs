/*
 * Wraps CustomAssistCheckItemsService calls for reading check items and their details, deleting
 * either kind, and counting use of a type. Each call builds a HashObject from its arguments and
 * passes it with the method name to Invoke. The list and count reads have both a handler overload
 * and one that returns the result. The two deletes have only the handler form.
 */
#pragma warning disable 1591

namespace CarpaServer.Base.Proxy {
    using System.Collections;
    using Carpa;
    using Carpa.Collections;
    using Carpa.Net;

    public class CustomAssistCheckItemsServiceProxy : PageServiceProxy {
        
        public CustomAssistCheckItemsServiceProxy() : 
                base("CarpaServer/CarpaServer.Base.CustomAssistCheckItemsService.ajax") {
            }
        
        /// <summary>
        /// No arguments are needed, so an empty HashObject is sent.
        /// </summary>
        public void GetCheckItems(WebServiceSucceedEventHandler<IList> onSuccess) {
            this.Invoke<IList>("GetCheckItems", new HashObject(), onSuccess, null);
        }
        
        public IList GetCheckItems() {
            return this.Invoke<IList>("GetCheckItems", new HashObject());
        }
        
        /// <summary>
        /// par is nested whole under the key "par", and the result is typed as an IList.
        /// </summary>
        public void GetCheckItemsDetail(IHashObject par, WebServiceSucceedEventHandler<IList> onSuccess) {
            this.Invoke<IList>("GetCheckItemsDetail", new HashObject(new string[] {
                        "par"}, new object[] {
                        par}), onSuccess, null);
        }
        
        public IList GetCheckItemsDetail(IHashObject par) {
            return this.Invoke<IList>("GetCheckItemsDetail", new HashObject(new string[] {
                        "par"}, new object[] {
                        par}));
        }
        
        /// <summary>
        /// Deleted and DeletedDetails both send par under "par" and expect a bool; only the method
        /// name string passed to Invoke tells them apart.
        /// </summary>
        public void Deleted(IHashObject par, WebServiceSucceedEventHandler<bool> onSuccess) {
            this.Invoke<bool>("Deleted", new HashObject(new string[] {
                        "par"}, new object[] {
                        par}), onSuccess, null);
        }
        
        public void DeletedDetails(IHashObject par, WebServiceSucceedEventHandler<bool> onSuccess) {
            this.Invoke<bool>("DeletedDetails", new HashObject(new string[] {
                        "par"}, new object[] {
                        par}), onSuccess, null);
        }
        
        /// <summary>
        /// typeId goes under its own key, and the result is typed as an int.
        /// </summary>
        public void GetAssistDetailsUsed(string typeId, WebServiceSucceedEventHandler<int> onSuccess) {
            this.Invoke<int>("GetAssistDetailsUsed", new HashObject(new string[] {
                        "typeId"}, new object[] {
                        typeId}), onSuccess, null);
        }
        
        public int GetAssistDetailsUsed(string typeId) {
            return this.Invoke<int>("GetAssistDetailsUsed", new HashObject(new string[] {
                        "typeId"}, new object[] {
                        typeId}));
        }
    }
}
