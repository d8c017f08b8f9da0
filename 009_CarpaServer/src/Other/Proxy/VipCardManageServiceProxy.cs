using Carpa.Net;

namespace CarpaServer.Other.Proxy
{
    /// <summary>
    /// The page service of the client's VipCardManage page.
    /// </summary>
    public class VipCardManageServiceProxy : PageServiceProxy
    {
        public VipCardManageServiceProxy()
            : base("CarpaServer/CarpaServer.Other.VipCardManageService.ajax")
        {
        }

        public void ChangeVipCardPassword(int cardid, Carpa.Net.WebServiceSucceedEventHandler<object> onSuccess)
        {
            base.Invoke<object>("ChangeVipCardPassword", new Carpa.Collections.HashObject(new string[] { "cardid" }, new object[] { cardid }), onSuccess);
        }

        public void ClearVipCardPassWord(int cardId, Carpa.Net.WebServiceSucceedEventHandler onSuccess)
        {
            base.Invoke("ClearVipCardPassWord", new Carpa.Collections.HashObject(new string[] { "cardId" }, new object[] { cardId }), onSuccess);
        }

        public void ClearVipCardPasswordCheck(int cardId, Carpa.Net.WebServiceSucceedEventHandler<object> onSuccess)
        {
            base.Invoke<object>("ClearVipCardPasswordCheck", new Carpa.Collections.HashObject(new string[] { "cardId" }, new object[] { cardId }), onSuccess);
        }

        public void DelVipCardTypeInfo(int cardId, Carpa.Net.WebServiceSucceedEventHandler onSuccess)
        {
            base.Invoke("DelVipCardTypeInfo", new Carpa.Collections.HashObject(new string[] { "cardId" }, new object[] { cardId }), onSuccess);
        }

        public void GetVipCardLoadInfo(Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
        {
            base.Invoke<System.Collections.IList>("GetVipCardLoadInfo", new Carpa.Collections.HashObject(), onSuccess);
        }

        public void IsExistInStore(string menname, Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess)
        {
            base.Invoke<bool>("IsExistInStore", new Carpa.Collections.HashObject(new string[] { "menname" }, new object[] { menname }), onSuccess);
        }

        public void IsNotSaveMen(string menname, Carpa.Net.WebServiceSucceedEventHandler onSuccess)
        {
            base.Invoke("IsNotSaveMen", new Carpa.Collections.HashObject(new string[] { "menname" }, new object[] { menname }), onSuccess);
        }

        public void VipCardSetState(Carpa.Collections.IHashObject objParam, Carpa.Net.WebServiceSucceedEventHandler<int> onSuccess)
        {
            base.Invoke<int>("VipCardSetState", new Carpa.Collections.HashObject(new string[] { "objParam" }, new object[] { objParam }), onSuccess);
        }
    }
}
