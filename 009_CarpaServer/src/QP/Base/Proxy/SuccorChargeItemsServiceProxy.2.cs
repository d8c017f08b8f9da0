/*
 * Proxy for the rescue charge items service. DelItems forwards a data object to the server's
 * DelItems and signals completion through onSuccess.
 */
namespace CarpaServer.QP.Base.Proxy {
    
    
    /// <summary>
    /// SuccorChargeItemsService业务接口
    /// </summary>
    public class SuccorChargeItemsServiceProxy : Carpa.Net.PageServiceProxy {
        
        public SuccorChargeItemsServiceProxy() : 
                base("CarpaServer/CarpaServer.QP.Base.SuccorChargeItemsService.ajax") {
        }
        
        /// <summary>
        /// 删除救援费用项目
        /// </summary>
        /// <param name="data">救援费用配制</param>
        public void DelItems(Carpa.Collections.IHashObject data, Carpa.Net.WebServiceSucceedEventHandler onSuccess) {
            // The object is sent under the key "data". The non-generic Invoke and handler carry no
            // result value back.
            this.Invoke("DelItems", new Carpa.Collections.HashObject(new string[] {
                            "data"}, new object[] {
                            data}), onSuccess, null);
        }
    }
}
