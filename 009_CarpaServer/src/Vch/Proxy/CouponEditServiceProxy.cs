/*
 * Client-side proxy for a coupon edit page that maps most remote methods to a pair of overloads.
 * One overload passes the result to a WebServiceSucceedEventHandler, and the other returns what
 * Invoke<T> gives back. doSave is the exception and exists only in callback form. Each call sends
 * a single argument, either an id string or an IHashObject.
 */
namespace CarpaServer.Vch.Proxy {
    using Carpa.Collections;
    using Carpa.Net;
    using System.Collections;
    
    
    public class CouponEditServiceProxy : PageServiceProxy {
        
        public CouponEditServiceProxy() : 
                base("CarpaServer/CarpaServer.Vch.CouponEditService.ajax") {
        }
        
        /// <summary>
        /// Fetches the details for one billnumberid as an IList.
        /// </summary>
        public void GetCouponDetails(string billnumberid, WebServiceSucceedEventHandler<IList> onSuccess) {
            this.Invoke("GetCouponDetails", new string[] {
                        "billnumberid"}, new object[] {
                        billnumberid}, onSuccess);
        }
        
        /// <summary>
        /// Returning form. Its remote name and parameter arrays must stay the same as in the
        /// callback form above, so that both overloads invoke the same server method.
        /// </summary>
        public IList GetCouponDetails(string billnumberid) {
            return this.Invoke<IList>("GetCouponDetails", new string[] {
                        "billnumberid"}, new object[] {
                        billnumberid});
        }
        
        /// <summary>
        /// Looks up by ptypeid and yields a single IHashObject rather than a list.
        /// </summary>
        public void GetStardType(string ptypeid, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
            this.Invoke("GetStardType", new string[] {
                        "ptypeid"}, new object[] {
                        ptypeid}, onSuccess);
        }
        
        public IHashObject GetStardType(string ptypeid) {
            return this.Invoke<IHashObject>("GetStardType", new string[] {
                        "ptypeid"}, new object[] {
                        ptypeid});
        }
        
        /// <summary>
        /// ExistsBillCode and ExistsFullName below both send an IHashObject named obj and yield a
        /// string. They differ only in the remote method name.
        /// </summary>
        public void ExistsBillCode(IHashObject obj, WebServiceSucceedEventHandler<string> onSuccess) {
            this.Invoke("ExistsBillCode", new string[] {
                        "obj"}, new object[] {
                        obj}, onSuccess);
        }
        
        public string ExistsBillCode(IHashObject obj) {
            return this.Invoke<string>("ExistsBillCode", new string[] {
                        "obj"}, new object[] {
                        obj});
        }
        
        public void ExistsFullName(IHashObject obj, WebServiceSucceedEventHandler<string> onSuccess) {
            this.Invoke("ExistsFullName", new string[] {
                        "obj"}, new object[] {
                        obj}, onSuccess);
        }
        
        public string ExistsFullName(IHashObject obj) {
            return this.Invoke<string>("ExistsFullName", new string[] {
                        "obj"}, new object[] {
                        obj});
        }
        
        /// <summary>
        /// doSave has only a callback form, so its bool result reaches the caller only through
        /// onSuccess.
        /// </summary>
        public void doSave(IHashObject par, WebServiceSucceedEventHandler<bool> onSuccess) {
            this.Invoke("doSave", new string[] {
                        "par"}, new object[] {
                        par}, onSuccess);
        }
    }
}
