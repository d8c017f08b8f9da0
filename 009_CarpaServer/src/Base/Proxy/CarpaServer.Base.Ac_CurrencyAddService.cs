using Carpa.Collections;
using Carpa.Net;
namespace CarpaServer.Base.Proxy {
    /// <summary>
    /// 币种信息数据操作服务
    /// </summary>
    public class Ac_CurrencyAddServiceProxy : PageServiceProxy {

        /// <summary>
        /// 币种信息数据操作服务
        /// </summary>
        public Ac_CurrencyAddServiceProxy(): base("CarpaServer/CarpaServer.Base.Ac_CurrencyAddService.ajax") {
        }
        /// <summary>
        /// 保存数据
        /// </summary>
        /// <param name="data">相关数据参数</param>
        /// <param name="onSuccess">成功时调用的回调函数</param>
        public void Save(IHashObject data, WebServiceSucceedEventHandler<bool> onSuccess){
            // Callback only; the whole record travels under the single key "data", and onSuccess
            // gets the boolean result.
            Invoke("Save", new HashObject(new string[] { "data" }, new object[] { data }), onSuccess);
        }
    }
}
//END OF FILE
