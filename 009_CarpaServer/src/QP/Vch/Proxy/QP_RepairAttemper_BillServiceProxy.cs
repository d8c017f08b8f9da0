/*
 * Proxy for the repair dispatch bill service. Each server call appears twice: one overload passes
 * the typed result to onSuccess, and the other returns Invoke's result directly. Most calls send a
 * single bill number id. One call fetches repair employees by a service id, and Save sends the
 * whole bill. Results differ by call: lists for employees and Save, bools for the two picking-bill
 * checks, decimals for the two picking totals, and an IHashObject for the bill info.
 */
namespace CarpaServer.QP.Vch.Proxy {
    
    
    public class QP_RepairAttemper_BillServiceProxy : Carpa.Net.PageServiceProxy {
        
        public QP_RepairAttemper_BillServiceProxy() : 
                base("CarpaServer/CarpaServer.QP.Vch.QP_RepairAttemper_BillService.ajax") {
        }
        
        public void GetRepairEmployees(string serviceId, Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess) {
            // The service id goes under the key "serviceId", and the employees arrive at onSuccess
            // as a non-generic IList.
            this.Invoke<System.Collections.IList>("GetRepairEmployees", new Carpa.Collections.HashObject(new string[] {
                            "serviceId"}, new object[] {
                            serviceId}), onSuccess, null);
        }
        
        public System.Collections.IList GetRepairEmployees(string serviceId) {
            return this.Invoke<System.Collections.IList>("GetRepairEmployees", new Carpa.Collections.HashObject(new string[] {
                            "serviceId"}, new object[] {
                            serviceId}));
        }
        
        public void CheckPickingBill(string billnumberid, Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess) {
            // Asks the server's CheckPickingBill about the bill under "billnumberid" and passes
            // its bool answer to onSuccess.
            this.Invoke<bool>("CheckPickingBill", new Carpa.Collections.HashObject(new string[] {
                            "billnumberid"}, new object[] {
                            billnumberid}), onSuccess, null);
        }
        
        public bool CheckPickingBill(string billnumberid) {
            return this.Invoke<bool>("CheckPickingBill", new Carpa.Collections.HashObject(new string[] {
                            "billnumberid"}, new object[] {
                            billnumberid}));
        }
        
        public void CheckHavePickingBillDraft(string billnumberid, Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess) {
            // Same argument as CheckPickingBill but a separate server method,
            // CheckHavePickingBillDraft, also answering with a bool.
            this.Invoke<bool>("CheckHavePickingBillDraft", new Carpa.Collections.HashObject(new string[] {
                            "billnumberid"}, new object[] {
                            billnumberid}), onSuccess, null);
        }
        
        public bool CheckHavePickingBillDraft(string billnumberid) {
            return this.Invoke<bool>("CheckHavePickingBillDraft", new Carpa.Collections.HashObject(new string[] {
                            "billnumberid"}, new object[] {
                            billnumberid}));
        }
        
        public void GetPickingCostTotal(string billnumberid, Carpa.Net.WebServiceSucceedEventHandler<decimal> onSuccess) {
            // Requests a decimal from GetPickingCostTotal for the bill. The decimal type keeps the
            // amount exact for the handler.
            this.Invoke<decimal>("GetPickingCostTotal", new Carpa.Collections.HashObject(new string[] {
                            "billnumberid"}, new object[] {
                            billnumberid}), onSuccess, null);
        }
        
        public decimal GetPickingCostTotal(string billnumberid) {
            return this.Invoke<decimal>("GetPickingCostTotal", new Carpa.Collections.HashObject(new string[] {
                            "billnumberid"}, new object[] {
                            billnumberid}));
        }
        
        public void GetPickingTotal(string billnumberid, Carpa.Net.WebServiceSucceedEventHandler<decimal> onSuccess) {
            // Same shape as GetPickingCostTotal but calls GetPickingTotal, so the two decimals
            // come from different server methods.
            this.Invoke<decimal>("GetPickingTotal", new Carpa.Collections.HashObject(new string[] {
                            "billnumberid"}, new object[] {
                            billnumberid}), onSuccess, null);
        }
        
        public decimal GetPickingTotal(string billnumberid) {
            return this.Invoke<decimal>("GetPickingTotal", new Carpa.Collections.HashObject(new string[] {
                            "billnumberid"}, new object[] {
                            billnumberid}));
        }
        
        public void Save(Carpa.Collections.IHashObject bill, Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess) {
            // The whole bill object is nested under the key "bill", and the server's IList answer
            // is passed to onSuccess.
            this.Invoke<System.Collections.IList>("Save", new Carpa.Collections.HashObject(new string[] {
                            "bill"}, new object[] {
                            bill}), onSuccess, null);
        }
        
        public System.Collections.IList Save(Carpa.Collections.IHashObject bill) {
            return this.Invoke<System.Collections.IList>("Save", new Carpa.Collections.HashObject(new string[] {
                            "bill"}, new object[] {
                            bill}));
        }
        
        public void GetBillInfo(string billnumberId, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess) {
            // The key here is spelled "billnumberId" with a capital I, unlike the "billnumberid"
            // keys above. The string is sent exactly as written.
            this.Invoke<Carpa.Collections.IHashObject>("GetBillInfo", new Carpa.Collections.HashObject(new string[] {
                            "billnumberId"}, new object[] {
                            billnumberId}), onSuccess, null);
        }
        
        public Carpa.Collections.IHashObject GetBillInfo(string billnumberId) {
            // Returning form of GetBillInfo, using the same capital-I key "billnumberId".
            return this.Invoke<Carpa.Collections.IHashObject>("GetBillInfo", new Carpa.Collections.HashObject(new string[] {
                            "billnumberId"}, new object[] {
                            billnumberId}));
        }
    }
}
