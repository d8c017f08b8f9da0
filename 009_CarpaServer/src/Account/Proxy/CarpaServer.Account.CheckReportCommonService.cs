using Carpa.Collections;
using Carpa.Net;
namespace CarpaServer.Account.Proxy {
    /// <summary>
    /// 对账报告服务
    /// </summary>
    public class CheckReportCommonServiceProxy : PageServiceProxy {

        /// <summary>
        /// 对账报告服务
        /// </summary>
        public CheckReportCommonServiceProxy(): base("CarpaServer/CarpaServer.Account.CheckReportCommonService.ajax") {
        }
        /// <summary>
        /// 提交expressionBuilder服务
        /// </summary>
        /// <param name="txt">表达式</param>
        /// <param name="typename">表达式指代类别</param>
        /// <param name="onSuccess">成功时调用的回调函数</param>
        public void UploadText(string txt, string typename, WebServiceSucceedEventHandler<string> onSuccess){
            // Two strings are sent, paired by position with the keys "txt" and "typename"; the
            // server's string reply reaches onSuccess.
            Invoke("UploadText", new HashObject(new string[] { "txt", "typename" }, new object[] { txt, typename }), onSuccess);
        }
    }
}
//END OF FILE
