using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.TorlenorSms.Proxy {
	/// <summary>
	/// 自定义短信
	/// </summary>
  [IgnoreServiceProxy]
  public class SmsCustomSendServiceProxy : PageServiceProxy {
    /// <summary>
    /// The service path sits in the TorlenorSms namespace, so the path must keep that segment.
    /// </summary>
    public SmsCustomSendServiceProxy() : base("CarpaServer/CarpaServer.TorlenorSms.SmsCustomSendService.ajax") { }
    /// <summary>
    /// 注册短信发送服务成功返回发送ID
    /// </summary>
    /// <param name="phonelist">电话列表</param>
    /// <param name="content">变量内容</param>
    public void doSendSms(string phonelist, string content, WebServiceSucceedEventHandler<string> onSuccess) {
      // Phone numbers travel as one string, so the separator the server splits on must be used
      // when building phonelist; the string result is the send id.
      Invoke<string>("doSendSms", ((IHashObject)new HashObject(new string[]{"phonelist", "content"}, new object[]{phonelist, content})), onSuccess, null);
    }
  }
}
