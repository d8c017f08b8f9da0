using Carpa.Collections;
using Carpa.Net;
namespace CarpaServer.AC.Proxy {
    /// <summary>
    /// Description of Ac_VoucherCashFlowServiceDelegate.
    /// </summary>
    public class Ac_VoucherCashFlowServiceProxy : PageServiceProxy {

        /// <summary>
        /// Description of Ac_VoucherCashFlowServiceDelegate.
        /// </summary>
        public Ac_VoucherCashFlowServiceProxy(): base("CarpaServer/CarpaServer.AC.Ac_VoucherCashFlowService.ajax") {
        }
        /// <summary>
        /// 点击现金流量按钮后打开界面相关的显示数据
        /// </summary>
        /// <param name="par">声明参数时必须附带 as x 类型指示</param>
        /// <param name="onSuccess">成功时调用的回调函数</param>
        public void doEdit(IHashObject par, WebServiceSucceedEventHandler<IHashObject> onSuccess){
            // Callback only; the display data comes back as one IHashObject through onSuccess.
            Invoke("doEdit", new HashObject(new string[] { "par" }, new object[] { par }), onSuccess);
        }
    }
}
//END OF FILE
