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

        /// <summary>
        /// Saves the business parameters (the custom fields' settings) of the bill type.
        /// </summary>
        public void SaveBusinessParams(System.Collections.IList businessParams, int selectedVchtype, WebServiceSucceedEventHandler<bool> onSuccess)
        {
            base.Invoke<bool>("SaveBusinessParams", new Carpa.Collections.HashObject(new string[] { "businessParams", "selectedVchtype" }, new object[] { businessParams, selectedVchtype }), onSuccess);
        }
    }
}
