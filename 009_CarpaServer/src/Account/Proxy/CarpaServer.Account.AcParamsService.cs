using System;
using Carpa.Collections;
using Carpa.Net;
namespace CarpaServer.Account.Proxy {

    /// <summary>
    /// Description of TabServiceDelegate.
    /// </summary>
    public class AcParamsServiceProxy : PageServiceProxy {

        /// <summary>
        /// Description of TabServiceDelegate.
        /// </summary>
        public AcParamsServiceProxy(): base("CarpaServer/CarpaServer.Account.AcParamsService.ajax") {
        }
        /// <summary>
        /// 判断账套是否已连接账务系统
        /// </summary>
        /// <param name="onSuccess">成功时调用的回调函数</param>
        public void IfConnectAc(WebServiceSucceedEventHandler<bool> onSuccess){
            // No arguments, so an empty HashObject is sent; the boolean reaches onSuccess.
            Invoke("IfConnectAc", new HashObject(), onSuccess);
        }

        /// <summary>
        /// 判断账套是否已连接账务系统
        /// </summary>
        public bool IfConnectAc(){
            // Blocking form; returns the boolean directly after the round trip.
            return Invoke<bool>("IfConnectAc", new HashObject());
        }
        /// <summary>
        /// 判断账套是否已存在出纳数据
        /// </summary>
        /// <param name="onSuccess">成功时调用的回调函数</param>
        public void IfHasTellerData(WebServiceSucceedEventHandler<bool> onSuccess){
            // Sends no arguments; onSuccess receives whether teller data exists.
            Invoke("IfHasTellerData", new HashObject(), onSuccess);
        }

        /// <summary>
        /// 判断账套是否已存在出纳数据
        /// </summary>
        public bool IfHasTellerData(){
            // Blocking form of the teller data check.
            return Invoke<bool>("IfHasTellerData", new HashObject());
        }
        /// <summary>
        /// 保存
        /// </summary>
        /// <param name="data">Ac_Params的Model</param>
        /// <param name="onSuccess">成功时调用的回调函数</param>
        public void Save(IHashObject data, WebServiceSucceedEventHandler onSuccess){
            // Callback only; the untyped handler signals completion without a value.
            Invoke("Save", new HashObject(new string[] { "data" }, new object[] { data }), onSuccess);
        }
        /// <summary>
        /// 导入初始化余额表
        /// </summary>
        /// <param name="onSuccess">成功时调用的回调函数</param>
        public void doCountFundAccountResult(WebServiceSucceedEventHandler<System.Object> onSuccess){
            // No arguments are sent; the result is typed as Object, so callers must cast it to
            // whatever the server returns.
            Invoke("doCountFundAccountResult", new HashObject(), onSuccess);
        }
    }
}
//END OF FILE
