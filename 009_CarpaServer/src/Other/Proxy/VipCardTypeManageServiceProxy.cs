using Carpa.Net;

namespace CarpaServer.Other.Proxy
{
    /// <summary>
    /// The page service of the client's VipCardTypeManage page.
    /// </summary>
    public class VipCardTypeManageServiceProxy : PageServiceProxy
    {
        public VipCardTypeManageServiceProxy()
            : base("CarpaServer/CarpaServer.Other.VipCardTypeManageService.ajax")
        {
        }

        public void CheckCard(int nCardID, Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
        {
            base.Invoke<System.Collections.IList>("CheckCard", new Carpa.Collections.HashObject(new string[] { "nCardID" }, new object[] { nCardID }), onSuccess);
        }

        public void DeleteCardType(Carpa.Collections.IHashObject oHashObject, Carpa.Net.WebServiceSucceedEventHandler<int> onSuccess)
        {
            base.Invoke<int>("DeleteCardType", new Carpa.Collections.HashObject(new string[] { "oHashObject" }, new object[] { oHashObject }), onSuccess);
        }

        public bool isExistCardType(int nCardID)
        {
            return base.Invoke<bool>("isExistCardType", new Carpa.Collections.HashObject(new string[] { "nCardID" }, new object[] { nCardID }));
        }
    }
}
