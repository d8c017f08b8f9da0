using Carpa.Collections;
using Carpa.Net;
namespace CarpaServer.Common.Proxy {
    /// <summary>
    /// 核算明细数据选择表格页面服务代理类
    /// </summary>
    public class AssistItemsDetailSelectorGridServiceProxy : PageServiceProxy {

        /// <summary>
        /// 核算明细数据选择表格页面服务代理类
        /// </summary>
        public AssistItemsDetailSelectorGridServiceProxy(): base("CarpaServer/CarpaServer.Common.AssistItemsDetailSelectorGridService.ajax") {
        }
        /// <summary>
        /// 获取查询所对应的结果数据（异步）
        /// 查询条件的核算明细类型
        /// </summary>
        /// <param name="par">声明参数时必须附带 as x 类型指示</param>
        /// <param name="onSuccess">成功时调用的回调函数</param>
        public void GetAssistCheckItemDetails(IHashObject par, WebServiceSucceedEventHandler<IHashObject> onSuccess){
            // The method name string and the key "par" must match the server operation and its
            // parameter name exactly, since the call is dispatched by name; the result arrives
            // later through onSuccess, not on return.
            Invoke("GetAssistCheckItemDetails", new HashObject(new string[] { "par" }, new object[] { par }), onSuccess);
        }

        /// <summary>
        /// 获取查询所对应的结果数据（同步）
        /// 查询条件的核算明细类型
        /// </summary>
        /// <param name="par">声明参数时必须附带 as x 类型指示</param>
        public IHashObject GetAssistCheckItemDetails(IHashObject par){
            // Blocking form of the same call; it sends the same method name and key as the
            // callback form, so renaming one without the other splits them.
            return Invoke<IHashObject>("GetAssistCheckItemDetails", new HashObject(new string[] { "par" }, new object[] { par }));
        }
    }
}
//END OF FILE
