using Carpa.Net;

namespace CarpaServer.WeiXinPublic.Proxy
{
    /// <summary>
    /// The page service of the client's WxPublicSetting page.
    /// </summary>
    public class WxPublicSettingServiceProxy : PageServiceProxy
    {
        public WxPublicSettingServiceProxy()
            : base("CarpaServer/CarpaServer.WeiXinPublic.WxPublicSettingService.ajax")
        {
        }
    }
}
