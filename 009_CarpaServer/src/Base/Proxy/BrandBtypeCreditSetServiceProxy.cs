/*
 * Client proxy for the BrandBtypeCreditSetService path; Save nests the caller's hash under the key
 * "data" and hands the int reply to onSuccess.
 */
namespace CarpaServer.Base.Proxy {
    

    public class BrandBtypeCreditSetServiceProxy:Carpa.Net.PageServiceProxy {
        public BrandBtypeCreditSetServiceProxy()
            : base("CarpaServer/CarpaServer.Base.BrandBtypeCreditSetService.ajax") {
        }

		
        
        public void Save(Carpa.Collections.IHashObject data,Carpa.Net.WebServiceSucceedEventHandler<int> onSuccess) {
            base.Invoke<int>("Save",new Carpa.Collections.HashObject(new[] {"data"},new object[] {data}),onSuccess,null);
        }
    }
}
