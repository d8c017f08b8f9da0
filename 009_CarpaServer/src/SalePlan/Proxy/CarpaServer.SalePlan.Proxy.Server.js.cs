/*
 * Wraps StypeSalePlanService and PlanTimeDivideService so pages can call them asynchronously.
 * Every method here has only a callback form: it packs its arguments into a HashObject and passes
 * the method name, that object and onSuccess to the inherited Invoke. Both proxies expose DelPlan,
 * saleplanifused, ifexistsPlan and updateIfuse with the same keys, but each sends them to its own
 * service address, so the same call on the two proxies reaches different server classes. Results
 * arrive only through onSuccess; nothing is returned to the caller.
 */
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.SalePlan.Proxy {
    public class StypeSalePlanServiceProxy : PageServiceProxy
    {
        public StypeSalePlanServiceProxy () : base ("CarpaServer/CarpaServer.SalePlan.StypeSalePlanService.ajax") {}
        public void getPlan (string id, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess) {
            this.Invoke<Carpa.Collections.IHashObject>("getPlan", new Carpa.Collections.HashObject(new string[] {"id"}, new object[] {id}), onSuccess, null);
        }
        public void getSaleTimeDetial (string totalid, Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess) {
            // The key is totalid, not id, and the result comes back as an untyped IList.
            this.Invoke<System.Collections.IList>("getSaleTimeDetial", new Carpa.Collections.HashObject(new string[] {"totalid"}, new object[] {totalid}), onSuccess, null);
        }
        public void doSaveData (Carpa.Collections.IHashObject data, Carpa.Net.WebServiceSucceedEventHandler onSuccess) {
            // Uses the non-generic Invoke, so onSuccess receives no typed result; the same holds
            // for updateIfuse, DelPlan and ModifyPlan in this class.
            this.Invoke("doSaveData", new Carpa.Collections.HashObject(new string[] {"data"}, new object[] {data}), onSuccess, null);
        }
        public void updateIfuse (string ifuse, string id, string fullname, Carpa.Net.WebServiceSucceedEventHandler onSuccess) {
            // The values are sent in the order ifuse, id, fullname, matching the key list position
            // by position.
            this.Invoke("updateIfuse", new Carpa.Collections.HashObject(new string[] {"ifuse","id","fullname"}, new object[] {ifuse,id,fullname}), onSuccess, null);
        }
        public void ifexistsPlan (string id, Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess) {
            this.Invoke<bool>("ifexistsPlan", new Carpa.Collections.HashObject(new string[] {"id"}, new object[] {id}), onSuccess, null);
        }
        public void DelPlan (string id, string fullname, Carpa.Net.WebServiceSucceedEventHandler onSuccess) {
            this.Invoke("DelPlan", new Carpa.Collections.HashObject(new string[] {"id","fullname"}, new object[] {id,fullname}), onSuccess, null);
        }
        public void ModifyPlan (Carpa.Collections.IHashObject data, Carpa.Net.WebServiceSucceedEventHandler onSuccess) {
            this.Invoke("ModifyPlan", new Carpa.Collections.HashObject(new string[] {"data"}, new object[] {data}), onSuccess, null);
        }
        public void saleplanifused (string id, string fullname, Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess) {
            // Takes fullname as well as id, while ifexistsPlan takes id alone.
            this.Invoke<bool>("saleplanifused", new Carpa.Collections.HashObject(new string[] {"id","fullname"}, new object[] {id,fullname}), onSuccess, null);
        }
    }
    public class PlanTimeDivideServiceProxy : PageServiceProxy
    {
        public PlanTimeDivideServiceProxy () : base ("CarpaServer/CarpaServer.SalePlan.PlanTimeDivideService.ajax") {}
        public void DelPlan (string id, string fullname, Carpa.Net.WebServiceSucceedEventHandler onSuccess) {
            this.Invoke("DelPlan", new Carpa.Collections.HashObject(new string[] {"id","fullname"}, new object[] {id,fullname}), onSuccess, null);
        }
        public void saleplanifused (string id, string fullname, Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess) {
            this.Invoke<bool>("saleplanifused", new Carpa.Collections.HashObject(new string[] {"id","fullname"}, new object[] {id,fullname}), onSuccess, null);
        }
        public void ifexistsPlan (string id, Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess) {
            this.Invoke<bool>("ifexistsPlan", new Carpa.Collections.HashObject(new string[] {"id"}, new object[] {id}), onSuccess, null);
        }
        /// <summary>
        /// Unlike updateIfuse on StypeSalePlanServiceProxy, this one expects an int result, so its
        /// callback must be an int handler.
        /// </summary>
        public void updateIfuse (string ifuse, string id, string fullname, Carpa.Net.WebServiceSucceedEventHandler<int> onSuccess) {
            this.Invoke<int>("updateIfuse", new Carpa.Collections.HashObject(new string[] {"ifuse","id","fullname"}, new object[] {ifuse,id,fullname}), onSuccess, null);
        }
    }
}
