/*
 * Client proxy for the AuditingBillMeKnowService path; GetIsAuditing sends a bill number id and a
 * bill index type string and passes the int reply to onSuccess.
 */
namespace CarpaServer.Auditing.Proxy {
    

    public class AuditingBillMeKnowServiceProxy:Carpa.Net.PageServiceProxy {
        public AuditingBillMeKnowServiceProxy()
            : base("CarpaServer/CarpaServer.Auditing.AuditingBillMeKnowService.ajax") {
        }

		
		
        
        public void GetIsAuditing(int billnumberid,string billindextype,Carpa.Net.WebServiceSucceedEventHandler<int> onSuccess) {
            base.Invoke<int>("GetIsAuditing",new Carpa.Collections.HashObject(new[] {"billnumberid","billindextype"},new object[] {billnumberid,billindextype}),onSuccess,null);
        }
    }
}
