using Carpa.Net;

namespace CarpaServer.Other.VipCard.Proxy
{
    /// <summary>
    /// The page service of the client's VipCardIntegrationChangePtype page.
    /// </summary>
    public class VipCardIntegrationChangePtypeServiceProxy : PageServiceProxy
    {
        public VipCardIntegrationChangePtypeServiceProxy()
            : base("CarpaServer/CarpaServer.Other.VipCard.VipCardIntegrationChangePtypeService.ajax")
        {
        }

        public Carpa.Collections.IHashObject CheckVchData(Carpa.Collections.IHashObject data)
        {
            return base.Invoke<Carpa.Collections.IHashObject>("CheckVchData", new Carpa.Collections.HashObject(new string[] { "data" }, new object[] { data }));
        }

        public void DeleteSaveDraft(Carpa.Collections.IHashObject data, Carpa.Net.WebServiceSucceedEventHandler onSuccess)
        {
            base.Invoke("DeleteSaveDraft", new Carpa.Collections.HashObject(new string[] { "data" }, new object[] { data }), onSuccess);
        }

        public void DoSaveIntegral(Carpa.Collections.IHashObject saveData, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
        {
            base.Invoke<Carpa.Collections.IHashObject>("DoSaveIntegral", new Carpa.Collections.HashObject(new string[] { "saveData" }, new object[] { saveData }), onSuccess);
        }

        public string GetBillNumber(int vchType, object macAddress)
        {
            return base.Invoke<string>("GetBillNumber", new Carpa.Collections.HashObject(new string[] { "vchType", "macAddress" }, new object[] { vchType, macAddress }));
        }

        public string GetDefaultAtypeLimit(int arg0, string cN_ATYPEID_INTEGRAL_PTYPE)
        {
            return base.Invoke<string>("GetDefaultAtypeLimit", new Carpa.Collections.HashObject(new string[] { "arg0", "cN_ATYPEID_INTEGRAL_PTYPE" }, new object[] { arg0, cN_ATYPEID_INTEGRAL_PTYPE }));
        }

        public string GetDeptID(string arg0)
        {
            return base.Invoke<string>("GetDeptID", new Carpa.Collections.HashObject(new string[] { "arg0" }, new object[] { arg0 }));
        }

        public Carpa.Collections.IHashObject LoadBillDetail(int vchcode)
        {
            return base.Invoke<Carpa.Collections.IHashObject>("LoadBillDetail", new Carpa.Collections.HashObject(new string[] { "vchcode" }, new object[] { vchcode }));
        }

        public Carpa.Collections.IHashObject LoadBillNdx(int dealid)
        {
            return base.Invoke<Carpa.Collections.IHashObject>("LoadBillNdx", new Carpa.Collections.HashObject(new string[] { "dealid" }, new object[] { dealid }));
        }

        public System.Collections.IList LoadBillpgDetailData(string state, int aVchcode, int aVchtype)
        {
            return base.Invoke<System.Collections.IList>("LoadBillpgDetailData", new Carpa.Collections.HashObject(new string[] { "state", "aVchcode", "aVchtype" }, new object[] { state, aVchcode, aVchtype }));
        }

        public System.Collections.IList LoadBillSNDetailData(string state, int aVchcode, int aVchtype)
        {
            return base.Invoke<System.Collections.IList>("LoadBillSNDetailData", new Carpa.Collections.HashObject(new string[] { "state", "aVchcode", "aVchtype" }, new object[] { state, aVchcode, aVchtype }));
        }

        public void SaveBillData(Carpa.Collections.IHashObject billData, Carpa.Net.WebServiceSucceedEventHandler<object> onSuccess)
        {
            base.Invoke<object>("SaveBillData", new Carpa.Collections.HashObject(new string[] { "billData" }, new object[] { billData }), onSuccess);
        }

        public System.Collections.IList VipInfo(int cardID)
        {
            return base.Invoke<System.Collections.IList>("VipInfo", new Carpa.Collections.HashObject(new string[] { "cardID" }, new object[] { cardID }));
        }
    }
}
