/*
 * Client proxy for the SetReferencePlanCommissionService path. Del, DisableAndEnable and Audit
 * each wrap a caller-built hash object under the single key "obj" and use the non-generic handler,
 * so they carry no typed result. CopyAddBill sends a bill number id and a user id the same way.
 * CheckBillCode is the only call here whose callback receives a value, a bool.
 */
namespace CarpaServer.AdvancedCommission.Proxy {
    

    public class SetReferencePlanCommissionServiceProxy:Carpa.Net.PageServiceProxy {
        public SetReferencePlanCommissionServiceProxy()
            : base("CarpaServer/CarpaServer.AdvancedCommission.SetReferencePlanCommissionService.ajax") {
        }

		
		
        
        /// <summary>
        /// The whole obj is nested as one entry, so the request holds a single key obj rather than
        /// obj's own keys spread out.
        /// </summary>
        public void Del(Carpa.Collections.IHashObject obj,Carpa.Net.WebServiceSucceedEventHandler onSuccess) {
            base.Invoke("Del",new Carpa.Collections.HashObject(new[] {"obj"},new object[] {obj}),onSuccess,null);
        }

		
		
        
        public void DisableAndEnable(Carpa.Collections.IHashObject obj,Carpa.Net.WebServiceSucceedEventHandler onSuccess) {
            base.Invoke("DisableAndEnable",new Carpa.Collections.HashObject(new[] {"obj"},new object[] {obj}),onSuccess,null);
        }

		
		
        
        public void Audit(Carpa.Collections.IHashObject obj,Carpa.Net.WebServiceSucceedEventHandler onSuccess) {
            base.Invoke("Audit",new Carpa.Collections.HashObject(new[] {"obj"},new object[] {obj}),onSuccess,null);
        }

		
		
        
        public void CopyAddBill(int billnumberid,string userid,Carpa.Net.WebServiceSucceedEventHandler onSuccess) {
            base.Invoke("CopyAddBill",new Carpa.Collections.HashObject(new[] {"billnumberid","userid"},new object[] {billnumberid,userid}),onSuccess,null);
        }

		
		
        
        public void CheckBillCode(int billnumberid,string billcode,Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess) {
            base.Invoke<bool>("CheckBillCode",new Carpa.Collections.HashObject(new[] {"billnumberid","billcode"},new object[] {billnumberid,billcode}),onSuccess,null);
        }
    }
}
