using Carpa.Collections;
using Carpa.Net;
namespace CarpaServer.Base.Proxy {
    /// <summary>
    /// Description of DepAssetWorkingConditionEditServiceDelegate.
    /// </summary>
    public class AssetWorkingConditionEditServiceProxy : PageServiceProxy {

        /// <summary>
        /// Description of DepAssetWorkingConditionEditServiceDelegate.
        /// </summary>
        public AssetWorkingConditionEditServiceProxy(): base("CarpaServer/CarpaServer.Base.AssetWorkingConditionEditService.ajax") {
        }
        /// <summary>
        /// 保存
        /// </summary>
        /// <param name="par">声明参数时必须附带 as x 类型指示</param>
        /// <param name="onSuccess">成功时调用的回调函数</param>
        public void DoSave(IHashObject par, WebServiceSucceedEventHandler<int> onSuccess){
            // Callback only; the integer result from the server reaches onSuccess under the
            // operation name "DoSave".
            Invoke("DoSave", new HashObject(new string[] { "par" }, new object[] { par }), onSuccess);
        }
    }
}
//END OF FILE
