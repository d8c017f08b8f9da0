/*
 * Client proxy for the EditAccountAssistItemsService path. GetAccountIsUsed asks for a bool about
 * a parameter hash, either by callback or as a direct return. doSaveData sends the same kind of
 * hash under the key "par" and hands its bool reply to onSuccess.
 */
namespace CarpaServer.Base.Proxy {
    

    public class EditAccountAssistItemsServiceProxy:Carpa.Net.PageServiceProxy {
        public EditAccountAssistItemsServiceProxy()
            : base("CarpaServer/CarpaServer.Base.EditAccountAssistItemsService.ajax") {
        }

		
		
        
        public void GetAccountIsUsed(Carpa.Collections.IHashObject par,Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess) {
            base.Invoke<bool>("GetAccountIsUsed",new Carpa.Collections.HashObject(new[] {"par"},new object[] {par}),onSuccess,null);
        }
        
        public bool GetAccountIsUsed(Carpa.Collections.IHashObject par) {
            return base.Invoke<bool>("GetAccountIsUsed",new Carpa.Collections.HashObject(new[] {"par"},new object[] {par}));
        }

		
		
        
        /// <summary>
        /// The remote method name is the string "doSaveData" exactly as spelled, lower-case d
        /// included.
        /// </summary>
        public void doSaveData(Carpa.Collections.IHashObject par,Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess) {
            base.Invoke<bool>("doSaveData",new Carpa.Collections.HashObject(new[] {"par"},new object[] {par}),onSuccess,null);
        }
    }
}
