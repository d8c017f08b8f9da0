/*
 * Client proxy for the VerifyStypeSelectorService path. QueryInfo nests a parameter hash under the
 * key "par" and yields a hash object, which the first overload passes to onSuccess and the second
 * returns directly.
 */
namespace CarpaServer.Common.Proxy {
    

    public class VerifyStypeSelectorServiceProxy:Carpa.Net.PageServiceProxy {
        public VerifyStypeSelectorServiceProxy()
            : base("CarpaServer/CarpaServer.Common.VerifyStypeSelectorService.ajax") {
        }

		
		
        
        public void QueryInfo(Carpa.Collections.IHashObject par,Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess) {
            base.Invoke<Carpa.Collections.IHashObject>("QueryInfo",new Carpa.Collections.HashObject(new[] {"par"},new object[] {par}),onSuccess,null);
        }
        
        public Carpa.Collections.IHashObject QueryInfo(Carpa.Collections.IHashObject par) {
            return base.Invoke<Carpa.Collections.IHashObject>("QueryInfo",new Carpa.Collections.HashObject(new[] {"par"},new object[] {par}));
        }
    }
}
