/*
 * Proxy for the POS checkout list's column display settings: it reads the column configuration,
 * saves it, and restores defaults, each through Invoke on the named remote method, with every
 * operation offered as a callback overload and a direct-returning overload.
 */
using Carpa.Collections;
using Carpa.Net;
namespace CarpaServer.Base.Proxy {
    /// <summary>
    /// POS收银界面的列表显示设置服务
    /// </summary>
    public class PosColumnConfigServiceProxy : PageServiceProxy {

        /// <summary>
        /// POS收银界面的列表显示设置服务
        /// </summary>
        public PosColumnConfigServiceProxy(): base("CarpaServer/CarpaServer.Base.PosColumnConfigService.ajax") {
        }
        /// <summary>
        /// 列名配置（异步）
        /// </summary>
        /// <param name="onSuccess">成功时调用的回调函数</param>
        public void getColumnConfig(WebServiceSucceedEventHandler<System.Collections.IList> onSuccess){
            // Nothing is sent, so an empty HashObject is passed, and the column list reaches the
            // caller only through onSuccess.
            Invoke("getColumnConfig", new HashObject(), onSuccess);
        }

        /// <summary>
        /// 列名配置（同步）
        /// </summary>
        public System.Collections.IList getColumnConfig(){
            return Invoke<System.Collections.IList>("getColumnConfig", new HashObject());
        }
        /// <summary>
        /// 保存设置（异步）
        /// </summary>
        /// <param name="data">相关的列表配置参数</param>
        /// <param name="onSuccess">成功时调用的回调函数</param>
        public void SaveColumnConfig(IHashObject data, WebServiceSucceedEventHandler<bool> onSuccess){
            // The settings travel under the key "data", and the bool result comes back in
            // onSuccess.
            Invoke("SaveColumnConfig", new HashObject(new string[] { "data" }, new object[] { data }), onSuccess);
        }

        /// <summary>
        /// 保存设置（同步）
        /// </summary>
        /// <param name="data">相关的列表配置参数</param>
        public bool SaveColumnConfig(IHashObject data){
            return Invoke<bool>("SaveColumnConfig", new HashObject(new string[] { "data" }, new object[] { data }));
        }
        /// <summary>
        /// 恢复默认（异步）
        /// </summary>
        /// <param name="data">相关的列表配置参数</param>
        /// <param name="onSuccess">成功时调用的回调函数</param>
        public void doDefault(IHashObject data, WebServiceSucceedEventHandler onSuccess){
            // Uses the untyped handler, so unlike the other two operations no value is handed
            // back.
            Invoke("doDefault", new HashObject(new string[] { "data" }, new object[] { data }), onSuccess);
        }

        /// <summary>
        /// 恢复默认（同步）
        /// </summary>
        /// <param name="data">相关的列表配置参数</param>
        public void doDefault(IHashObject data){
            // Calls the non-generic Invoke and returns nothing, so this direct form gives no
            // result to check.
            Invoke("doDefault", new HashObject(new string[] { "data" }, new object[] { data }));
        }
    }
}
//END OF FILE
