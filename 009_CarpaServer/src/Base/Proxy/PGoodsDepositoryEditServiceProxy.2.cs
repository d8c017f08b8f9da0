/*
 * Client proxy for the goods-stock edit page service. The constructor hands the base
 * PageServiceProxy the service's .ajax path. Each method forwards one call by its server method
 * name, with its arguments packed into a HashObject under string keys. All three methods return
 * void, and any result reaches the caller only through the onSuccess handler.
 */
namespace CarpaServer.Base.Proxy {
    
    
    /// <summary>
    /// 商品库存管理(修改)业务接口
    /// </summary>
    public class PGoodsDepositoryEditServiceProxy : Carpa.Net.PageServiceProxy {
        
        public PGoodsDepositoryEditServiceProxy() : 
                base("CarpaServer/CarpaServer.Base.PGoodsDepositoryEditService.ajax") {
        }
        
        /// <summary>
        /// 检查要添加的记录是存在
        /// </summary>
        /// <param name="obj">查询对象</param>
        /// <returns>int</returns>
        public void CheckExists(Carpa.Collections.IHashObject obj, Carpa.Net.WebServiceSucceedEventHandler<int> onSuccess) {
            // Sends obj under the key "obj" and asks Invoke for an int, which is delivered to
            // onSuccess. The last Invoke argument is null.
            this.Invoke<int>("CheckExists", new Carpa.Collections.HashObject(new string[] {
                            "obj"}, new object[] {
                            obj}), onSuccess, null);
        }
        
        /// <summary>
        /// 根据ID获取商品库存提醒默认值
        /// </summary>
        /// <param name="ktypeid">ID</param>
        public void GetSTypeByStypeID(string ktypeid, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess) {
            // The string passes under the key "ktypeid", and the answer comes back to onSuccess as
            // an IHashObject.
            this.Invoke<Carpa.Collections.IHashObject>("GetSTypeByStypeID", new Carpa.Collections.HashObject(new string[] {
                            "ktypeid"}, new object[] {
                            ktypeid}), onSuccess, null);
        }
        
        /// <summary>
        /// 保存商品库存明细
        /// </summary>
        /// <param name="data">商品库存明细</param>
        /// <param name="strControlType">商品库存设置参数 1编辑2新增</param>
        public void SaveData(Carpa.Collections.IHashObject data, string strControlType, Carpa.Net.WebServiceSucceedEventHandler onSuccess) {
            // Uses the non-generic Invoke and handler, so no typed value is handed back. The key
            // array and the value array list data and strControlType in the same order.
            this.Invoke("SaveData", new Carpa.Collections.HashObject(new string[] {
                            "data",
                            "strControlType"}, new object[] {
                            data,
                            strControlType}), onSuccess, null);
        }
    }
}
