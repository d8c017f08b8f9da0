/*
 * Proxy for the online order download detail service. It has five asynchronous calls, each
 * returning void and delivering its typed result to onSuccess. The calls cover making a bill,
 * quick freight bill making, a reset-based count check, a batch order update and a stock
 * sufficiency check. Each call packs its arguments into a HashObject keyed by strings that match
 * the parameter names.
 */
namespace CarpaServer.ShopExchange.Proxy {
    
    
    /// <summary>
    /// EshopOrderBill网络下载订单明细业务接口
    /// </summary>
    public class EshopOrderBillDownloadDetailServiceProxy : Carpa.Net.PageServiceProxy {
        
        public EshopOrderBillDownloadDetailServiceProxy() : 
                base("CarpaServer/CarpaServer.ShopExchange.EshopOrderBillDownloadDetailService.ajax") {
        }
        
        /// <summary>
        /// 保存功能
        /// </summary>
        public void MakeBill(Carpa.Collections.IHashObject SaveData, Carpa.Collections.IHashObject para, Carpa.Net.WebServiceSucceedEventHandler<int> onSuccess) {
            // The keys are "SaveData" with a capital S and "para". The int result is passed to
            // onSuccess.
            this.Invoke<int>("MakeBill", new Carpa.Collections.HashObject(new string[] {
                            "SaveData",
                            "para"}, new object[] {
                            SaveData,
                            para}), onSuccess, null);
        }
        
        /// <summary>
        /// 执行快速制单功能
        /// </summary>
        public void DoMakeFreightBill(System.Collections.IList DataSource, Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess) {
            // The caller's list goes under the key "DataSource", and the server's bool answer is
            // handed to onSuccess.
            this.Invoke<bool>("DoMakeFreightBill", new Carpa.Collections.HashObject(new string[] {
                            "DataSource"}, new object[] {
                            DataSource}), onSuccess, null);
        }
        
        /// <summary>
        /// 根据统计设置的重置值判断是否该种商品可以下定
        /// </summary>
        public void GetCountByResetPtype(bool ktypecount, string usercode, string ktypeid, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess) {
            // The bool ktypecount is boxed alongside the two strings. The three keys and values
            // are listed in the same order, and the answer is an IHashObject.
            this.Invoke<Carpa.Collections.IHashObject>("GetCountByResetPtype", new Carpa.Collections.HashObject(new string[] {
                            "ktypecount",
                            "usercode",
                            "ktypeid"}, new object[] {
                            ktypecount,
                            usercode,
                            ktypeid}), onSuccess, null);
        }
        
        /// <summary>
        /// 在合并下定生成订单的功能中，界面把做合并的数据传到服务器中，服务器更新多个订单的状态和号码
        /// </summary>
        public void DoUpdateService(System.Collections.IList data, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess) {
            // Sends the merged order list under "data" and returns an IHashObject. The file's
            // other proxy has a DoUpdateService with different arguments and a bool result.
            this.Invoke<Carpa.Collections.IHashObject>("DoUpdateService", new Carpa.Collections.HashObject(new string[] {
                            "data"}, new object[] {
                            data}), onSuccess, null);
        }
        
        /// <summary>
        /// 验证商品库存是否足够
        /// </summary>
        /// <param name="data">要验证的商品信息表</param>
        /// <returns>库存情况</returns>
        public void GetCountService(Carpa.Collections.IHashObject data, object up1, object up2, Carpa.Net.WebServiceSucceedEventHandler<decimal> onSuccess) {
            // up1 and up2 are typed as object and are passed through unchanged beside data. The
            // result is a decimal stock figure delivered to onSuccess.
            this.Invoke<decimal>("GetCountService", new Carpa.Collections.HashObject(new string[] {
                            "data",
                            "up1",
                            "up2"}, new object[] {
                            data,
                            up1,
                            up2}), onSuccess, null);
        }
    }
}
