/*
 * Client proxy for the StypeSelectorByCustomService path. GetSingleOne sends one string under the
 * key "str" and yields a hash object, either to onSuccess or as the direct return of the second
 * overload.
 */
namespace CarpaServer.Base.Proxy {
    

    public class StypeSelectorByCustomServiceProxy:Carpa.Net.PageServiceProxy {
        public StypeSelectorByCustomServiceProxy()
            : base("CarpaServer/CarpaServer.Base.StypeSelectorByCustomService.ajax") {
        }

		
		
        
        public void GetSingleOne(string str,Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess) {
            base.Invoke<Carpa.Collections.IHashObject>("GetSingleOne",new Carpa.Collections.HashObject(new[] {"str"},new object[] {str}),onSuccess,null);
        }
        
        public Carpa.Collections.IHashObject GetSingleOne(string str) {
            return base.Invoke<Carpa.Collections.IHashObject>("GetSingleOne",new Carpa.Collections.HashObject(new[] {"str"},new object[] {str}));
        }
    }
}
