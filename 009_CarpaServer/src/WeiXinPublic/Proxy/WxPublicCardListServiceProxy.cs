using Carpa.Net;

namespace CarpaServer.WeiXinPublic.Proxy
{
    /// <summary>
    /// The page service of the client's WxPublicCardList page.
    /// </summary>
    public class WxPublicCardListServiceProxy : PageServiceProxy
    {
        public WxPublicCardListServiceProxy()
            : base("CarpaServer/CarpaServer.WeiXinPublic.WxPublicCardListService.ajax")
        {
        }

        public string GetCardUrl(string cardId)
        {
            return base.Invoke<string>("GetCardUrl", new Carpa.Collections.HashObject(new string[] { "cardId" }, new object[] { cardId }));
        }
    }
}
