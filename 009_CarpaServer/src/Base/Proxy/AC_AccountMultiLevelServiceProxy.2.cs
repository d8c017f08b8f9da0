/*
 * Client proxy for the AC_AccountMultiLevelService path. RefreshGrid sends one hash of parameters
 * and gets back a list, offered both through a callback and as a direct return. DeleteAccount and
 * AllAccount each send one etypeid and give the int reply to onSuccess.
 */
namespace CarpaServer.Base.Proxy {
    

    public class AC_AccountMultiLevelServiceProxy:Carpa.Net.PageServiceProxy {
        public AC_AccountMultiLevelServiceProxy()
            : base("CarpaServer/CarpaServer.Base.AC_AccountMultiLevelService.ajax") {
        }

		
		
        
        /// <summary>
        /// Both RefreshGrid overloads build the same single-key request, so a change to the key or
        /// method name must be made in both.
        /// </summary>
        public void RefreshGrid(Carpa.Collections.IHashObject param,Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess) {
            base.Invoke<System.Collections.IList>("RefreshGrid",new Carpa.Collections.HashObject(new[] {"param"},new object[] {param}),onSuccess,null);
        }
        
        public System.Collections.IList RefreshGrid(Carpa.Collections.IHashObject param) {
            return base.Invoke<System.Collections.IList>("RefreshGrid",new Carpa.Collections.HashObject(new[] {"param"},new object[] {param}));
        }

		
		
        
        public void DeleteAccount(string etypeid,Carpa.Net.WebServiceSucceedEventHandler<int> onSuccess) {
            base.Invoke<int>("DeleteAccount",new Carpa.Collections.HashObject(new[] {"etypeid"},new object[] {etypeid}),onSuccess,null);
        }

		
		
        
        public void AllAccount(string etypeid,Carpa.Net.WebServiceSucceedEventHandler<int> onSuccess) {
            base.Invoke<int>("AllAccount",new Carpa.Collections.HashObject(new[] {"etypeid"},new object[] {etypeid}),onSuccess,null);
        }
    }
}
