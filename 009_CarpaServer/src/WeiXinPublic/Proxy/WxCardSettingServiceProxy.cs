using Carpa.Net;

namespace CarpaServer.WeiXinPublic.Proxy
{
    /// <summary>
    /// The page service of the client's WxCardSetting page.
    /// </summary>
    public class WxCardSettingServiceProxy : PageServiceProxy
    {
        public WxCardSettingServiceProxy()
            : base("CarpaServer/CarpaServer.WeiXinPublic.WxCardSettingService.ajax")
        {
        }

        public void SaveCard(Carpa.Collections.IHashObject newCardInfo, Carpa.Net.WebServiceSucceedEventHandler<string> onSuccess)
        {
            base.Invoke<string>("SaveCard", new Carpa.Collections.HashObject(new string[] { "newCardInfo" }, new object[] { newCardInfo }), onSuccess);
        }

        public void UpdateImage(string imageType, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
        {
            base.Invoke<Carpa.Collections.IHashObject>("UpdateImage", new Carpa.Collections.HashObject(new string[] { "imageType" }, new object[] { imageType }), onSuccess);
        }
    }
}
