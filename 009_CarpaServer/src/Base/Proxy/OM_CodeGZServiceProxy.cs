/*
 * Client proxy for the OM_CodeGZService path; Save sends one string under the key "str" and hands
 * the bool reply to onSuccess.
 */
namespace CarpaServer.Base.Proxy {
    

    public class OM_CodeGZServiceProxy:Carpa.Net.PageServiceProxy {
        public OM_CodeGZServiceProxy()
            : base("CarpaServer/CarpaServer.Base.OM_CodeGZService.ajax") {
        }

		
        
        public void Save(string str,Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess) {
            base.Invoke<bool>("Save",new Carpa.Collections.HashObject(new[] {"str"},new object[] {str}),onSuccess,null);
        }
    }
}
