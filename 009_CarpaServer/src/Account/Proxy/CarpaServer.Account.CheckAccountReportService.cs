using Carpa.Collections;
using Carpa.Net;
namespace CarpaServer.Account.Proxy {
    /// <summary>
    /// Description of CheckAccountReportServiceDelegate.
    /// </summary>
    public class CheckAccountReportServiceProxy : PageServiceProxy {

        /// <summary>
        /// Description of CheckAccountReportServiceDelegate.
        /// </summary>
        public CheckAccountReportServiceProxy(): base("CarpaServer/CarpaServer.Account.CheckAccountReportService.ajax") {
        }
        /// <summary>
        /// 提交expressionBuilder服务
        /// </summary>
        /// <param name="txt">表达式</param>
        /// <param name="onSuccess">成功时调用的回调函数</param>
        public void UploadText(string txt, WebServiceSucceedEventHandler<string> onSuccess){
            // Unlike the similar report service, only "txt" is sent here, with no type name; the
            // string reply reaches onSuccess.
            Invoke("UploadText", new HashObject(new string[] { "txt" }, new object[] { txt }), onSuccess);
        }
    }
}
//END OF FILE
