/*
 * Points the base page proxy at its .ajax address. GetAutoNoticeConfig reads an IList with no
 * arguments, and ChangeAutoNoticeConfig sends powerID and autoNotice.
 */
using Carpa.Collections;
using Carpa.Net;


namespace CarpaServer.Service.Proxy
{
    /// <summary>
    /// 自动提醒参数
    /// </summary>
    public class AutoNoticeSettingServiceProxy : PageServiceProxy
    {
        public AutoNoticeSettingServiceProxy()
            : base("CarpaServer/CarpaServer.Service.AutoNoticeSettingService.ajax")
        {
        }

        public void GetAutoNoticeConfig(WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
        {
            // An empty HashObject is passed because this call takes no arguments.
            base.Invoke<System.Collections.IList>("GetAutoNoticeConfig", new HashObject(), onSuccess, null);
        }

        public void ChangeAutoNoticeConfig(int powerID, int autoNotice, WebServiceSucceedEventHandler onSuccess)
        {
            // Uses the non-generic Invoke and handler, so onSuccess receives no typed result.
            base.Invoke("ChangeAutoNoticeConfig", new HashObject(new string[] { "powerID", "autoNotice" }, new object[] { powerID, autoNotice }), onSuccess, null);
        }
    }
}
