/*
 * Declares proxies for three service pages. StartOkGuide17ServiceProxy adds no methods.
 * PtypeStartEdit1ServiceProxy and AdminStypeSetServiceProxy pack their arguments into a HashObject
 * under literal keys and pass the method name and that object to the inherited Invoke, adding
 * onSuccess in the callback forms. Only Account also has a form that returns its bool directly.
 */
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Service.Proxy {
    public class StartOkGuide17ServiceProxy : PageServiceProxy
    {
        public StartOkGuide17ServiceProxy () : base ("CarpaServer/CarpaServer.Service.StartOkGuide17Service.ajax") {}
    }
    public class PtypeStartEdit1ServiceProxy : PageServiceProxy
    {
        public PtypeStartEdit1ServiceProxy () : base ("CarpaServer/CarpaServer.Service.PtypeStartEdit1Service.ajax") {}
        public void Add (Carpa.Collections.IHashObject bdata, decimal rate, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess) {
            // The decimal rate is boxed into the value array beside bdata, and the key order
            // bdata, rate must match the value order.
            this.Invoke<Carpa.Collections.IHashObject>("Add", new Carpa.Collections.HashObject(new string[] {"bdata","rate"}, new object[] {bdata,rate}), onSuccess, null);
        }
        public void Account (string ktypeid, Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess) {
            this.Invoke<bool>("Account", new Carpa.Collections.HashObject(new string[] {"ktypeid"}, new object[] {ktypeid}), onSuccess, null);
        }
        /// <summary>
        /// This is the same call as the callback form above, but the result becomes the return
        /// value instead of going to onSuccess.
        /// </summary>
        public bool Account (string ktypeid) {
            return this.Invoke<bool>("Account", new Carpa.Collections.HashObject(new string[] {"ktypeid"}, new object[] {ktypeid}));
        }
        public void NqtyRate (string ptypeid, Carpa.Net.WebServiceSucceedEventHandler<decimal> onSuccess) {
            this.Invoke<decimal>("NqtyRate", new Carpa.Collections.HashObject(new string[] {"ptypeid"}, new object[] {ptypeid}), onSuccess, null);
        }
    }
    public class AdminStypeSetServiceProxy : PageServiceProxy
    {
        public AdminStypeSetServiceProxy () : base ("CarpaServer/CarpaServer.Service.AdminStypeSetService.ajax") {}
        public void doSave (Carpa.Collections.IHashObject data, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess) {
            this.Invoke<Carpa.Collections.IHashObject>("doSave", new Carpa.Collections.HashObject(new string[] {"data"}, new object[] {data}), onSuccess, null);
        }
    }
}
