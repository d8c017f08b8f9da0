/*
 * Proxy for the goods unit-select page service, with a single call, doDel, that forwards an id and
 * reports completion through onSuccess.
 */
namespace CarpaServer.Base.Proxy {
    
    
    /// <summary>
    /// 商品单位选择业务接口
    /// </summary>
    public class PtypeUnitSelectServiceProxy : Carpa.Net.PageServiceProxy {
        
        public PtypeUnitSelectServiceProxy() : 
                base("CarpaServer/CarpaServer.Base.PtypeUnitSelectService.ajax") {
        }
        
        /// <summary>
        /// 删除单位选择对应的商品规格/换算等信息
        /// </summary>
        /// <param name="id">传递表xtype表的id</param>
        public void doDel(int id, Carpa.Net.WebServiceSucceedEventHandler onSuccess) {
            // The int id is boxed into the object array under the key "id". The non-generic Invoke
            // gives onSuccess no result value.
            this.Invoke("doDel", new Carpa.Collections.HashObject(new string[] {
                            "id"}, new object[] {
                            id}), onSuccess, null);
        }
    }
}
