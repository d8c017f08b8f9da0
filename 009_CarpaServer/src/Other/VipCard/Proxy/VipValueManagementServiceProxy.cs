using Carpa.Net;

namespace CarpaServer.Other.VipCard.Proxy
{
    /// <summary>
    /// The page service of the client's VipValueManagement page.
    /// </summary>
    public class VipValueManagementServiceProxy : PageServiceProxy
    {
        public VipValueManagementServiceProxy()
            : base("CarpaServer/CarpaServer.Other.VipCard.VipValueManagementService.ajax")
        {
        }

        public void CheckVipCard(string arg0, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
        {
            base.Invoke<Carpa.Collections.IHashObject>("CheckVipCard", new Carpa.Collections.HashObject(new string[] { "arg0" }, new object[] { arg0 }), onSuccess);
        }

        public void DoSaveIntegralToZero(Carpa.Collections.IHashObject paramsObject, Carpa.Net.WebServiceSucceedEventHandler<int> onSuccess)
        {
            base.Invoke<int>("DoSaveIntegralToZero", new Carpa.Collections.HashObject(new string[] { "paramsObject" }, new object[] { paramsObject }), onSuccess);
        }

        public bool IsExistVipCard(int cardid)
        {
            return base.Invoke<bool>("IsExistVipCard", new Carpa.Collections.HashObject(new string[] { "cardid" }, new object[] { cardid }));
        }

        public bool IsOwnerMenHQ(int cardid)
        {
            return base.Invoke<bool>("IsOwnerMenHQ", new Carpa.Collections.HashObject(new string[] { "cardid" }, new object[] { cardid }));
        }
    }
}
