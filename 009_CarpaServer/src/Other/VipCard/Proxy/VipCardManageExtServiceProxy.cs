using Carpa.Net;

namespace CarpaServer.Other.VipCard.Proxy
{
    /// <summary>
    /// The page service of the client's VipCardManageExt page.
    /// </summary>
    public class VipCardManageExtServiceProxy : PageServiceProxy
    {
        public VipCardManageExtServiceProxy()
            : base("CarpaServer/CarpaServer.Other.VipCard.VipCardManageExtService.ajax")
        {
        }

        public void ChangeVipCardPassword(int cardid, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
        {
            base.Invoke<Carpa.Collections.IHashObject>("ChangeVipCardPassword", new Carpa.Collections.HashObject(new string[] { "cardid" }, new object[] { cardid }), onSuccess);
        }

        public void ClearVipCardPassWord(int cardId, Carpa.Net.WebServiceSucceedEventHandler onSuccess)
        {
            base.Invoke("ClearVipCardPassWord", new Carpa.Collections.HashObject(new string[] { "cardId" }, new object[] { cardId }), onSuccess);
        }

        public void ClearVipCardPasswordCheck(int cardId, Carpa.Net.WebServiceSucceedEventHandler onSuccess)
        {
            base.Invoke("ClearVipCardPasswordCheck", new Carpa.Collections.HashObject(new string[] { "cardId" }, new object[] { cardId }), onSuccess);
        }

        public string DelCardBingding(string cardid, string cardCode)
        {
            return base.Invoke<string>("DelCardBingding", new Carpa.Collections.HashObject(new string[] { "cardid", "cardCode" }, new object[] { cardid, cardCode }));
        }

        public void DelVipCardTypeInfo(int cardId, Carpa.Net.WebServiceSucceedEventHandler onSuccess)
        {
            base.Invoke("DelVipCardTypeInfo", new Carpa.Collections.HashObject(new string[] { "cardId" }, new object[] { cardId }), onSuccess);
        }

        public Carpa.Collections.IHashObject DelWxCard(string wxcardcode)
        {
            return base.Invoke<Carpa.Collections.IHashObject>("DelWxCard", new Carpa.Collections.HashObject(new string[] { "wxcardcode" }, new object[] { wxcardcode }));
        }

        public void GetVipInfoPay(int cardid, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
        {
            base.Invoke<Carpa.Collections.IHashObject>("GetVipInfoPay", new Carpa.Collections.HashObject(new string[] { "cardid" }, new object[] { cardid }), onSuccess);
        }

        public void IsExistInStore(string shopName, Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess)
        {
            base.Invoke<bool>("IsExistInStore", new Carpa.Collections.HashObject(new string[] { "shopName" }, new object[] { shopName }), onSuccess);
        }

        public bool IsNotSaveMen(string menname)
        {
            return base.Invoke<bool>("IsNotSaveMen", new Carpa.Collections.HashObject(new string[] { "menname" }, new object[] { menname }));
        }

        public void IsNotSaveMenPwd(string shopName, Carpa.Net.WebServiceSucceedEventHandler onSuccess)
        {
            base.Invoke("IsNotSaveMenPwd", new Carpa.Collections.HashObject(new string[] { "shopName" }, new object[] { shopName }), onSuccess);
        }

        public void VipCardSetState(Carpa.Collections.IHashObject result, Carpa.Net.WebServiceSucceedEventHandler<int> onSuccess)
        {
            base.Invoke<int>("VipCardSetState", new Carpa.Collections.HashObject(new string[] { "result" }, new object[] { result }), onSuccess);
        }
    }
}
