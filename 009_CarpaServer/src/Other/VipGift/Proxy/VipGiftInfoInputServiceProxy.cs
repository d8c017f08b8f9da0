using Carpa.Net;

namespace CarpaServer.Other.VipGift.Proxy
{
    /// <summary>
    /// The page service of the client's VipGiftInfoInput page.
    /// </summary>
    public class VipGiftInfoInputServiceProxy : PageServiceProxy
    {
        public VipGiftInfoInputServiceProxy()
            : base("CarpaServer/CarpaServer.Other.VipGift.VipGiftInfoInputService.ajax")
        {
        }

        public void GetVipGifts(Carpa.Collections.IHashObject arg0, Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
        {
            base.Invoke<System.Collections.IList>("GetVipGifts", new Carpa.Collections.HashObject(new string[] { "arg0" }, new object[] { arg0 }), onSuccess);
        }

        public void SaveVipGiftInfo(Carpa.Collections.IHashObject arg0, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
        {
            base.Invoke<Carpa.Collections.IHashObject>("SaveVipGiftInfo", new Carpa.Collections.HashObject(new string[] { "arg0" }, new object[] { arg0 }), onSuccess);
        }
    }
}
