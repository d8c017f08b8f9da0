using Carpa.Net;

namespace CarpaServer.Other.VipGift.Proxy
{
    /// <summary>
    /// The page service of the client's VipGiftInfoManage page.
    /// </summary>
    public class VipGiftInfoManageServiceProxy : PageServiceProxy
    {
        public VipGiftInfoManageServiceProxy()
            : base("CarpaServer/CarpaServer.Other.VipGift.VipGiftInfoManageService.ajax")
        {
        }

        public bool CheckVipGiftExist(string fguid)
        {
            return base.Invoke<bool>("CheckVipGiftExist", new Carpa.Collections.HashObject(new string[] { "fguid" }, new object[] { fguid }));
        }

        public void DelVipGiftInfo(Carpa.Collections.IHashObject param, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
        {
            base.Invoke<Carpa.Collections.IHashObject>("DelVipGiftInfo", new Carpa.Collections.HashObject(new string[] { "param" }, new object[] { param }), onSuccess);
        }

        public void StopVipGiftInfo(Carpa.Collections.IHashObject param, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
        {
            base.Invoke<Carpa.Collections.IHashObject>("StopVipGiftInfo", new Carpa.Collections.HashObject(new string[] { "param" }, new object[] { param }), onSuccess);
        }
    }
}
