/*
 * Client proxy for the BrandBTypeCreditService path; Save nests the caller's hash under the key
 * "data" and hands the int reply to onSuccess.
 */
namespace CarpaServer.Base.Proxy {
    

    public class BrandBTypeCreditServiceProxy:Carpa.Net.PageServiceProxy {
        public BrandBTypeCreditServiceProxy()
            : base("CarpaServer/CarpaServer.Base.BrandBTypeCreditService.ajax") {
        }

		
        
        public void Save(Carpa.Collections.IHashObject data,Carpa.Net.WebServiceSucceedEventHandler<int> onSuccess) {
            base.Invoke<int>("Save",new Carpa.Collections.HashObject(new[] {"data"},new object[] {data}),onSuccess,null);
        }
    }
}
