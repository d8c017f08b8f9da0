using Carpa.Net;

namespace CarpaServer.Other.Proxy
{
    /// <summary>
    /// The page service of the client's BusinessParamsSetting page.
    /// </summary>
    public class BusinessParamsSettingServiceProxy : PageServiceProxy
    {
        public BusinessParamsSettingServiceProxy()
            : base("CarpaServer/CarpaServer.Other.BusinessParamsSettingService.ajax")
        {
        }

        public void SaveBusinessParams(System.Collections.IList businessParams, int selectedVchtype, Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess)
        {
            base.Invoke<bool>("SaveBusinessParams", new Carpa.Collections.HashObject(new string[] { "businessParams", "selectedVchtype" }, new object[] { businessParams, selectedVchtype }), onSuccess);
        }
    }
}
