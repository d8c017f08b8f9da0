using Carpa.Net;

namespace CarpaServer.Custom.Proxy
{
    /// <summary>
    /// The page service of the client's BusinessParamsSetting page.
    /// </summary>
    public class BusinessParamsSettingServiceProxy : PageServiceProxy
    {
        public BusinessParamsSettingServiceProxy()
            : base("CarpaServer/CarpaServer.Custom.BusinessParamsSettingService.ajax")
        {
        }
    }
}
