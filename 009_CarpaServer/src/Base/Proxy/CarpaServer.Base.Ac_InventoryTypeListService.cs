using Carpa.Collections;
using Carpa.Net;
namespace CarpaServer.Base.Proxy {
    /// <summary>
    /// Description of Ka_inventorytypeListServiceDelegate.
    /// </summary>
    public class Ac_InventoryTypeListServiceProxy : PageServiceProxy {

        /// <summary>
        /// Description of Ka_inventorytypeListServiceDelegate.
        /// </summary>
        public Ac_InventoryTypeListServiceProxy(): base("CarpaServer/CarpaServer.Base.Ac_InventoryTypeListService.ajax") {
        }
        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="nid">此存货科目数据库标识</param>
        /// <param name="onSuccess">成功时调用的回调函数</param>
        public void doDeleted(int nid, WebServiceSucceedEventHandler<bool> onSuccess){
            // The id is sent as an int under "nid"; onSuccess receives the boolean outcome of the
            // delete.
            Invoke("doDeleted", new HashObject(new string[] { "nid" }, new object[] { nid }), onSuccess);
        }
        /// <summary>
        /// 判断存货类型是否已被使用
        /// </summary>
        /// <param name="nid">此存货科目数据库标识</param>
        /// <param name="onSuccess">成功时调用的回调函数</param>
        public void GetIsUsed(int nid, WebServiceSucceedEventHandler<int> onSuccess){
            // Returns an integer rather than a boolean; the caller must read the server's number
            // through onSuccess.
            Invoke("GetIsUsed", new HashObject(new string[] { "nid" }, new object[] { nid }), onSuccess);
        }
    }
}
//END OF FILE
