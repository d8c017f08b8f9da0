using System.Collections;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Custom.Proxy
{
    /// <summary>
    /// The page service of the client's CustomBaseInfoLog page.
    /// </summary>
    public class CustomBaseInfoLogServiceProxy : PageServiceProxy
    {
        public CustomBaseInfoLogServiceProxy()
            : base("CarpaServer/CarpaServer.Custom.CustomBaseInfoLogService.ajax")
        {
        }

        public void GetLogs(string controlName, int groupid, WebServiceSucceedEventHandler<IList> onSuccess)
        {
            base.Invoke<IList>("GetLogs", new HashObject(new string[] { "controlName", "groupid" }, new object[] { controlName, groupid }), onSuccess);
        }
    }
}
