using Carpa.Net;

namespace CarpaServer.Other.Proxy
{
    /// <summary>
    /// The page service of the client's VipCardTypeManageInput page.
    /// </summary>
    public class VipCardTypeManageInputServiceProxy : PageServiceProxy
    {
        public VipCardTypeManageInputServiceProxy()
            : base("CarpaServer/CarpaServer.Other.VipCardTypeManageInputService.ajax")
        {
        }

        public void CheckDisChanged(Carpa.Collections.IHashObject hashObj, System.Collections.IList autoDiscountList, Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess)
        {
            base.Invoke<bool>("CheckDisChanged", new Carpa.Collections.HashObject(new string[] { "hashObj", "autoDiscountList" }, new object[] { hashObj, autoDiscountList }), onSuccess);
        }

        public void CheckPassiveUpdateRule(string arg0, Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
        {
            base.Invoke<System.Collections.IList>("CheckPassiveUpdateRule", new Carpa.Collections.HashObject(new string[] { "arg0" }, new object[] { arg0 }), onSuccess);
        }

        public void CheckUpdateRule(string arg0, Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
        {
            base.Invoke<System.Collections.IList>("CheckUpdateRule", new Carpa.Collections.HashObject(new string[] { "arg0" }, new object[] { arg0 }), onSuccess);
        }

        public Carpa.Collections.IHashObject CheckVipPrice(string arg0)
        {
            return base.Invoke<Carpa.Collections.IHashObject>("CheckVipPrice", new Carpa.Collections.HashObject(new string[] { "arg0" }, new object[] { arg0 }));
        }

        public void GetCardTypeInfo(int cardTypeId, Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
        {
            base.Invoke<System.Collections.IList>("GetCardTypeInfo", new Carpa.Collections.HashObject(new string[] { "cardTypeId" }, new object[] { cardTypeId }), onSuccess);
        }

        public System.Collections.IList GetCardTypeInfo(int cardTypeId)
        {
            return base.Invoke<System.Collections.IList>("GetCardTypeInfo", new Carpa.Collections.HashObject(new string[] { "cardTypeId" }, new object[] { cardTypeId }));
        }

        public void GetVipCardTypeData(string vipCardTypeName, Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
        {
            base.Invoke<System.Collections.IList>("GetVipCardTypeData", new Carpa.Collections.HashObject(new string[] { "vipCardTypeName" }, new object[] { vipCardTypeName }), onSuccess);
        }

        public void ModifyData(object controlMode, Carpa.Collections.IHashObject form, Carpa.Collections.IHashObject postVipData, System.Collections.IList autoDiscountGrid, System.Collections.IList pTypeGrid, System.Collections.IList gridCTS, System.Collections.IList gridCZYH, Carpa.Collections.IHashObject rewardData, Carpa.Net.WebServiceSucceedEventHandler onSuccess)
        {
            base.Invoke("ModifyData", new Carpa.Collections.HashObject(new string[] { "controlMode", "form", "postVipData", "autoDiscountGrid", "pTypeGrid", "gridCTS", "gridCZYH", "rewardData" }, new object[] { controlMode, form, postVipData, autoDiscountGrid, pTypeGrid, gridCTS, gridCZYH, rewardData }), onSuccess);
        }
    }
}
