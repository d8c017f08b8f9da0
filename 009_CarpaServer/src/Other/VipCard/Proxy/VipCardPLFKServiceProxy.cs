using Carpa.Net;

namespace CarpaServer.Other.VipCard.Proxy
{
    /// <summary>
    /// The page service of the client's VipCardPLFK page.
    /// </summary>
    public class VipCardPLFKServiceProxy : PageServiceProxy
    {
        public VipCardPLFKServiceProxy()
            : base("CarpaServer/CarpaServer.Other.VipCard.VipCardPLFKService.ajax")
        {
        }

        public bool CheckRewardPersonLimit(string cardno, object arg1)
        {
            return base.Invoke<bool>("CheckRewardPersonLimit", new Carpa.Collections.HashObject(new string[] { "cardno", "arg1" }, new object[] { cardno, arg1 }));
        }

        public void DaveData(Carpa.Collections.IHashObject objData, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
        {
            base.Invoke<Carpa.Collections.IHashObject>("DaveData", new Carpa.Collections.HashObject(new string[] { "objData" }, new object[] { objData }), onSuccess);
        }

        public System.Collections.IList GetCardTypeCZYH(string arg0)
        {
            return base.Invoke<System.Collections.IList>("GetCardTypeCZYH", new Carpa.Collections.HashObject(new string[] { "arg0" }, new object[] { arg0 }));
        }

        public bool Ischeckcalss(string arg0, string arg1)
        {
            return base.Invoke<bool>("Ischeckcalss", new Carpa.Collections.HashObject(new string[] { "arg0", "arg1" }, new object[] { arg0, arg1 }));
        }

        public bool Ischeckdel(string arg0, string arg1)
        {
            return base.Invoke<bool>("Ischeckdel", new Carpa.Collections.HashObject(new string[] { "arg0", "arg1" }, new object[] { arg0, arg1 }));
        }

        public void SavePLPayFee(Carpa.Collections.IHashObject objData, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
        {
            base.Invoke<Carpa.Collections.IHashObject>("SavePLPayFee", new Carpa.Collections.HashObject(new string[] { "objData" }, new object[] { objData }), onSuccess);
        }
    }
}
