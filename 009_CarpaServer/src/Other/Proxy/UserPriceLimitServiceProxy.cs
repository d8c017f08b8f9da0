using Carpa.Net;

namespace CarpaServer.Other.Proxy
{
    /// <summary>
    /// The page service of the client's UserPriceLimit page.
    /// </summary>
    public class UserPriceLimitServiceProxy : PageServiceProxy
    {
        public UserPriceLimitServiceProxy()
            : base("CarpaServer/CarpaServer.Other.UserPriceLimitService.ajax")
        {
        }

        public void LoadBrGridDataPrice(string selEtypeid, Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
        {
            base.Invoke<System.Collections.IList>("LoadBrGridDataPrice", new Carpa.Collections.HashObject(new string[] { "selEtypeid" }, new object[] { selEtypeid }), onSuccess);
        }

        public void SetBaseRightPrice(Carpa.Collections.IHashObject wrdata)
        {
            base.Invoke("SetBaseRightPrice", new Carpa.Collections.HashObject(new string[] { "wrdata" }, new object[] { wrdata }));
        }
    }
}
