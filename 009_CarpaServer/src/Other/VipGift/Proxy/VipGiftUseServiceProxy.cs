using Carpa.Net;

namespace CarpaServer.Other.VipGift.Proxy
{
    /// <summary>
    /// The page service of the client's VipGiftUse page.
    /// </summary>
    public class VipGiftUseServiceProxy : PageServiceProxy
    {
        public VipGiftUseServiceProxy()
            : base("CarpaServer/CarpaServer.Other.VipGift.VipGiftUseService.ajax")
        {
        }

        public Carpa.Collections.IHashObject CheckVchData(Carpa.Collections.IHashObject data)
        {
            return base.Invoke<Carpa.Collections.IHashObject>("CheckVchData", new Carpa.Collections.HashObject(new string[] { "data" }, new object[] { data }));
        }

        public void DeleteData(string arg0, string sFGUID_VGU)
        {
            base.Invoke("DeleteData", new Carpa.Collections.HashObject(new string[] { "arg0", "sFGUID_VGU" }, new object[] { arg0, sFGUID_VGU }));
        }

        public void DeleteSaveDraft(Carpa.Collections.IHashObject data, Carpa.Net.WebServiceSucceedEventHandler onSuccess)
        {
            base.Invoke("DeleteSaveDraft", new Carpa.Collections.HashObject(new string[] { "data" }, new object[] { data }), onSuccess);
        }

        public object GetBillNumber(int vchType, object macAddress)
        {
            return base.Invoke<object>("GetBillNumber", new Carpa.Collections.HashObject(new string[] { "vchType", "macAddress" }, new object[] { vchType, macAddress }));
        }

        public string GetDefaultAtypeLimit(int arg0, string cN_ATYPEID_GIFT)
        {
            return base.Invoke<string>("GetDefaultAtypeLimit", new Carpa.Collections.HashObject(new string[] { "arg0", "cN_ATYPEID_GIFT" }, new object[] { arg0, cN_ATYPEID_GIFT }));
        }

        public string GetDeptID(string arg0)
        {
            return base.Invoke<string>("GetDeptID", new Carpa.Collections.HashObject(new string[] { "arg0" }, new object[] { arg0 }));
        }

        public string GetLastDate()
        {
            return base.Invoke<string>("GetLastDate", new Carpa.Collections.HashObject());
        }

        public Carpa.Collections.IHashObject GetVipCardInfo(string vipcardid)
        {
            return base.Invoke<Carpa.Collections.IHashObject>("GetVipCardInfo", new Carpa.Collections.HashObject(new string[] { "vipcardid" }, new object[] { vipcardid }));
        }

        public System.Collections.IList LoadBillpgDetailData(string state, int aVchcode, int aVchtype)
        {
            return base.Invoke<System.Collections.IList>("LoadBillpgDetailData", new Carpa.Collections.HashObject(new string[] { "state", "aVchcode", "aVchtype" }, new object[] { state, aVchcode, aVchtype }));
        }

        public System.Collections.IList LoadBillSNDetailData(string state, int aVchcode, int aVchtype)
        {
            return base.Invoke<System.Collections.IList>("LoadBillSNDetailData", new Carpa.Collections.HashObject(new string[] { "state", "aVchcode", "aVchtype" }, new object[] { state, aVchcode, aVchtype }));
        }

        public void LoadVipGiftBillDetail(Carpa.Collections.IHashObject inHao, Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
        {
            base.Invoke<System.Collections.IList>("LoadVipGiftBillDetail", new Carpa.Collections.HashObject(new string[] { "inHao" }, new object[] { inHao }), onSuccess);
        }

        public void LoadVipGiftBillNdx(Carpa.Collections.IHashObject sendData, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
        {
            base.Invoke<Carpa.Collections.IHashObject>("LoadVipGiftBillNdx", new Carpa.Collections.HashObject(new string[] { "sendData" }, new object[] { sendData }), onSuccess);
        }

        public void SaveBillData(Carpa.Collections.IHashObject newData, Carpa.Net.WebServiceSucceedEventHandler<object> onSuccess)
        {
            base.Invoke<object>("SaveBillData", new Carpa.Collections.HashObject(new string[] { "newData" }, new object[] { newData }), onSuccess);
        }

        public string SaveTmpVipGiftUseDly(string sDealGuid, string sFGUID_VGU, System.Collections.IList datalist)
        {
            return base.Invoke<string>("SaveTmpVipGiftUseDly", new Carpa.Collections.HashObject(new string[] { "sDealGuid", "sFGUID_VGU", "datalist" }, new object[] { sDealGuid, sFGUID_VGU, datalist }));
        }

        public Carpa.Collections.IHashObject SaveVipGiftUse(Carpa.Collections.IHashObject inputCardNdx)
        {
            return base.Invoke<Carpa.Collections.IHashObject>("SaveVipGiftUse", new Carpa.Collections.HashObject(new string[] { "inputCardNdx" }, new object[] { inputCardNdx }));
        }

        public string SaveVipGiftUseDly(Carpa.Collections.IHashObject _bill)
        {
            return base.Invoke<string>("SaveVipGiftUseDly", new Carpa.Collections.HashObject(new string[] { "_bill" }, new object[] { _bill }));
        }
    }
}
