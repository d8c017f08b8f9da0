/*
 * Client proxy for the ItemClassifyService path. GetTreeTable sends query parameters and receives
 * a hash. CheckItem sends a typeid and stypeid pair and gets a bool, either by callback or as a
 * direct return. DeleteItemType, RelevanceItems and CancelRelevance each nest a caller-built hash
 * under the key "data" and hand a bool reply to onSuccess.
 */
namespace CarpaServer.Base.Proxy {
    

    public class ItemClassifyServiceProxy:Carpa.Net.PageServiceProxy {
        public ItemClassifyServiceProxy()
            : base("CarpaServer/CarpaServer.Base.ItemClassifyService.ajax") {
        }

		
		
        
        public void GetTreeTable(Carpa.Collections.IHashObject queryParams,Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess) {
            base.Invoke<Carpa.Collections.IHashObject>("GetTreeTable",new Carpa.Collections.HashObject(new[] {"queryParams"},new object[] {queryParams}),onSuccess,null);
        }

		
		
        
        /// <summary>
        /// The two strings go in the order typeid then stypeid in both the key and value arrays;
        /// reordering one array without the other would pair each name with the wrong value.
        /// </summary>
        public void CheckItem(string typeid,string stypeid,Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess) {
            base.Invoke<bool>("CheckItem",new Carpa.Collections.HashObject(new[] {"typeid","stypeid"},new object[] {typeid,stypeid}),onSuccess,null);
        }
        
        public bool CheckItem(string typeid,string stypeid) {
            return base.Invoke<bool>("CheckItem",new Carpa.Collections.HashObject(new[] {"typeid","stypeid"},new object[] {typeid,stypeid}));
        }

		
		
        
        public void DeleteItemType(Carpa.Collections.IHashObject data,Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess) {
            base.Invoke<bool>("DeleteItemType",new Carpa.Collections.HashObject(new[] {"data"},new object[] {data}),onSuccess,null);
        }

		
		
        
        public void RelevanceItems(Carpa.Collections.IHashObject data,Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess) {
            base.Invoke<bool>("RelevanceItems",new Carpa.Collections.HashObject(new[] {"data"},new object[] {data}),onSuccess,null);
        }

		
		
        
        public void CancelRelevance(Carpa.Collections.IHashObject data,Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess) {
            base.Invoke<bool>("CancelRelevance",new Carpa.Collections.HashObject(new[] {"data"},new object[] {data}),onSuccess,null);
        }
    }
}
