/*
 * Client proxy for the CashMoneyService path whose only call, Save, sends a bill number id and a
 * list and hands the int reply to onSuccess.
 */
namespace CarpaServer.AC.Proxy {
    

    public class CashMoneyServiceProxy:Carpa.Net.PageServiceProxy {
        public CashMoneyServiceProxy()
            : base("CarpaServer/CarpaServer.AC.CashMoneyService.ajax") {
        }

		
		
        
        public void Save(int billnumberid,System.Collections.IList data,Carpa.Net.WebServiceSucceedEventHandler<int> onSuccess) {
            base.Invoke<int>("Save",new Carpa.Collections.HashObject(new[] {"billnumberid","data"},new object[] {billnumberid,data}),onSuccess,null);
        }
    }
}
