namespace CarpaServer.ShopExchange.Proxy {
    
    
    /// <summary>
    /// 商城商品库存日志查看接口
    /// </summary>
    public class EshopGoodsStockUpdateServiceProxy : Carpa.Net.PageServiceProxy {
        
        /// <summary>
        /// The path must match the server service's full name.
        /// </summary>
        public EshopGoodsStockUpdateServiceProxy() : 
                base("CarpaServer/CarpaServer.ShopExchange.EshopGoodsStockUpdateService.ajax") {
        }
        
        /// <summary>
        /// 更新商品信息
        /// </summary>
        public void DoUpdateService(System.Collections.IList data, Carpa.Collections.IHashObject para, Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess) {
            // The list goes under the key "data" and the settings under "para"; the reply is a
            // bool.
            this.Invoke<bool>("DoUpdateService", new Carpa.Collections.HashObject(new string[] {
                            "data",
                            "para"}, new object[] {
                            data,
                            para}), onSuccess, null);
        }
        
        /// <summary>
        /// 取商品的销售类型
        /// </summary>
        public void GetSaleType(Carpa.Collections.IHashObject eshopid, Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess) {
            // Although named eshopid, the argument is a hash object, sent as it is under that key.
            this.Invoke<System.Collections.IList>("GetSaleType", new Carpa.Collections.HashObject(new string[] {
                            "eshopid"}, new object[] {
                            eshopid}), onSuccess, null);
        }
        
        /// <summary>
        /// 检查库存
        /// </summary>
        public void VerifyStock(string ktypeids, Carpa.Net.WebServiceSucceedEventHandler<int> onSuccess) {
            // ktypeids is a single string, not a list; the reply is read as an int.
            this.Invoke<int>("VerifyStock", new Carpa.Collections.HashObject(new string[] {
                            "ktypeids"}, new object[] {
                            ktypeids}), onSuccess, null);
        }

        /// <summary>
        /// The goods classes of the shop (eshopid), as the page's class list shows them.
        /// </summary>
        public void GetSakeType(string eshopid, Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess) {
            this.Invoke<System.Collections.IList>("GetSakeType", new Carpa.Collections.HashObject(new string[] { "eshopid" }, new object[] { eshopid }), onSuccess, null);
        }

        /// <summary>
        /// The shop's goods with their stock in the warehouse that the query names (condParam).
        /// </summary>
        public void GetGridData(Carpa.Collections.IHashObject condParam, Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess) {
            this.Invoke<System.Collections.IList>("GetGridData", new Carpa.Collections.HashObject(new string[] { "condParam" }, new object[] { condParam }), onSuccess, null);
        }

        /// <summary>
        /// Writes the goods' quantities (list) to the shop (eshopid); the answer holds issuccess and msg.
        /// </summary>
        public void UpdateQty(System.Collections.IList list, string eshopid, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess) {
            this.Invoke<Carpa.Collections.IHashObject>("UpdateQty", new Carpa.Collections.HashObject(new string[] { "list", "eshopid" }, new object[] { list, eshopid }), onSuccess, null);
        }
    }
}
