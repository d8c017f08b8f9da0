/*
 * Lets client code call the server's nVipConfiscateConfigService by name: each method puts its
 * arguments into a HashObject under fixed key strings and passes that object, the method name and,
 * in the callback forms, onSuccess to the inherited Invoke. Search and BillQueryBaseInfo each have
 * a callback form and a form that returns the result. Save has only the callback form, which hands
 * back an int.
 */
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.QP.Nvip.Proxy {
    public class nVipConfiscateConfigServiceProxy : PageServiceProxy
    {
        public nVipConfiscateConfigServiceProxy () : base ("CarpaServer/CarpaServer.QP.Nvip.nVipConfiscateConfigService.ajax") {}
        public void Search (string usercodeOrfullname, string dbtype, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess) {
            // The keys are literals paired by position with the values, so renaming a parameter
            // leaves its key unchanged, and the two lists must stay in the same order.
            this.Invoke<Carpa.Collections.IHashObject>("Search", new Carpa.Collections.HashObject(new string[] {"usercodeOrfullname","dbtype"}, new object[] {usercodeOrfullname,dbtype}), onSuccess, null);
        }
        public Carpa.Collections.IHashObject Search (string usercodeOrfullname, string dbtype) {
            return this.Invoke<Carpa.Collections.IHashObject>("Search", new Carpa.Collections.HashObject(new string[] {"usercodeOrfullname","dbtype"}, new object[] {usercodeOrfullname,dbtype}));
        }
        public void Save (Carpa.Collections.IHashObject data, Carpa.Net.WebServiceSucceedEventHandler<int> onSuccess) {
            this.Invoke<int>("Save", new Carpa.Collections.HashObject(new string[] {"data"}, new object[] {data}), onSuccess, null);
        }
        public void BillQueryBaseInfo (string dbtype, string queryCode, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess) {
            this.Invoke<Carpa.Collections.IHashObject>("BillQueryBaseInfo", new Carpa.Collections.HashObject(new string[] {"dbtype","queryCode"}, new object[] {dbtype,queryCode}), onSuccess, null);
        }
        public Carpa.Collections.IHashObject BillQueryBaseInfo (string dbtype, string queryCode) {
            return this.Invoke<Carpa.Collections.IHashObject>("BillQueryBaseInfo", new Carpa.Collections.HashObject(new string[] {"dbtype","queryCode"}, new object[] {dbtype,queryCode}));
        }
    }
}
