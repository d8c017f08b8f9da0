/*
 * Client proxy for the WLPrintService path. SetWLPrintSetInfo sends a data hash and yields an int,
 * ConnectKDApi sends a data hash and yields a hash, and ClearPrintCache sends no arguments. Each
 * call comes in two overloads: one takes a callback, and the other returns the result directly, or
 * returns void for ClearPrintCache.
 */
namespace CarpaServer.Expressage.Proxy {
    

    public class WLPrintServiceProxy:Carpa.Net.PageServiceProxy {
        public WLPrintServiceProxy()
            : base("CarpaServer/CarpaServer.Expressage.WLPrintService.ajax") {
        }

		
		
        
        public void SetWLPrintSetInfo(Carpa.Collections.IHashObject data,Carpa.Net.WebServiceSucceedEventHandler<int> onSuccess) {
            base.Invoke<int>("SetWLPrintSetInfo",new Carpa.Collections.HashObject(new[] {"data"},new object[] {data}),onSuccess,null);
        }
        
        public int SetWLPrintSetInfo(Carpa.Collections.IHashObject data) {
            return base.Invoke<int>("SetWLPrintSetInfo",new Carpa.Collections.HashObject(new[] {"data"},new object[] {data}));
        }

		
		
        
        public void ConnectKDApi(Carpa.Collections.IHashObject data,Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess) {
            base.Invoke<Carpa.Collections.IHashObject>("ConnectKDApi",new Carpa.Collections.HashObject(new[] {"data"},new object[] {data}),onSuccess,null);
        }
        
        public Carpa.Collections.IHashObject ConnectKDApi(Carpa.Collections.IHashObject data) {
            return base.Invoke<Carpa.Collections.IHashObject>("ConnectKDApi",new Carpa.Collections.HashObject(new[] {"data"},new object[] {data}));
        }

		
		
        
        /// <summary>
        /// ClearPrintCache takes no arguments, so it passes a new empty HashObject rather than a
        /// keyed one.
        /// </summary>
        public void ClearPrintCache(Carpa.Net.WebServiceSucceedEventHandler onSuccess) {
            base.Invoke("ClearPrintCache",new Carpa.Collections.HashObject(),onSuccess,null);
        }
        
        public void ClearPrintCache() {
            base.Invoke("ClearPrintCache",new Carpa.Collections.HashObject());
        }
    }
}
