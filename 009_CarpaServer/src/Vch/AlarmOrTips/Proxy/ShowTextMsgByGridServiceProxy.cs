using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Vch.AlarmOrTips.Proxy
{
    /// <summary>
    /// The page service of the client's ShowTextMsgByGrid page (Vch/AlarmOrTips).
    /// </summary>
    public class ShowTextMsgByGridServiceProxy : PageServiceProxy
    {
        public ShowTextMsgByGridServiceProxy()
            : base("CarpaServer/CarpaServer.Vch.AlarmOrTips.ShowTextMsgByGridService.ajax")
        {
        }
    }
}
