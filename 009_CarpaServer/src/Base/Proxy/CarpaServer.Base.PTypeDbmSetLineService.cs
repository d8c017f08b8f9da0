using Carpa.Collections;
using Carpa.Net;
namespace CarpaServer.Base.Proxy {
    /// <summary>
    /// 商品-配送方式设置 Line
    /// </summary>
    public class PTypeDbmSetLineServiceProxy : PageServiceProxy {

        /// <summary>
        /// 商品-配送方式设置 Line
        /// </summary>
        public PTypeDbmSetLineServiceProxy(): base("CarpaServer/CarpaServer.Base.PTypeDbmSetLineService.ajax") {
        }
        /// <summary>
        /// 明细行Grid双击表格切换操作时执行此函数
        /// </summary>
        /// <param name="obj">PTypeDbmSet表的Model</param>
        /// <param name="onSuccess">成功时调用的回调函数</param>
        public void DelData(IHashObject obj, WebServiceSucceedEventHandler<int> onSuccess){
            // Despite the summary, this sends the "DelData" operation with the model under the key
            // "obj"; the server's integer result is passed to onSuccess.
            Invoke("DelData", new HashObject(new string[] { "obj" }, new object[] { obj }), onSuccess);
        }
    }
}
//END OF FILE
