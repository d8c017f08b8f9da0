using Carpa.Net;

namespace CarpaServer.Other.Proxy
{
    /// <summary>
    /// The page service of the client's MRPOperation page.
    /// </summary>
    public class MRPOperationServiceProxy : PageServiceProxy
    {
        public MRPOperationServiceProxy()
            : base("CarpaServer/CarpaServer.Other.MRPOperationService.ajax")
        {
        }

        public Carpa.Collections.IHashObject CheckBeforeSave(Carpa.Collections.IHashObject para)
        {
            return base.Invoke<Carpa.Collections.IHashObject>("CheckBeforeSave", new Carpa.Collections.HashObject(new string[] { "para" }, new object[] { para }));
        }

        public void GetBomInfoByPtype(Carpa.Collections.IHashObject data)
        {
            base.Invoke("GetBomInfoByPtype", new Carpa.Collections.HashObject(new string[] { "data" }, new object[] { data }));
        }

        public void GetBomInfoByPtypeDeal(string guid, Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
        {
            base.Invoke<System.Collections.IList>("GetBomInfoByPtypeDeal", new Carpa.Collections.HashObject(new string[] { "guid" }, new object[] { guid }), onSuccess);
        }

        public void GetMrpInfo(Carpa.Collections.IHashObject rowData, Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
        {
            base.Invoke<System.Collections.IList>("GetMrpInfo", new Carpa.Collections.HashObject(new string[] { "rowData" }, new object[] { rowData }), onSuccess);
        }

        public object GetPrice(Carpa.Collections.IHashObject goodspriceDetail)
        {
            return base.Invoke<object>("GetPrice", new Carpa.Collections.HashObject(new string[] { "goodspriceDetail" }, new object[] { goodspriceDetail }));
        }

        public void GetPtypeQtyInMrp(Carpa.Collections.IHashObject data)
        {
            base.Invoke("GetPtypeQtyInMrp", new Carpa.Collections.HashObject(new string[] { "data" }, new object[] { data }));
        }

        public void GetPtypeQtyInMrpDeal(string guid, Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
        {
            base.Invoke<System.Collections.IList>("GetPtypeQtyInMrpDeal", new Carpa.Collections.HashObject(new string[] { "guid" }, new object[] { guid }), onSuccess);
        }

        public string GetSn(int vchtype, object macAddress)
        {
            return base.Invoke<string>("GetSn", new Carpa.Collections.HashObject(new string[] { "vchtype", "macAddress" }, new object[] { vchtype, macAddress }));
        }

        public bool IsCheckDelOrClass(string arg0, string ptypeid)
        {
            return base.Invoke<bool>("IsCheckDelOrClass", new Carpa.Collections.HashObject(new string[] { "arg0", "ptypeid" }, new object[] { arg0, ptypeid }));
        }

        public void LoadFoldBillData(Carpa.Collections.IHashObject rowData, Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
        {
            base.Invoke<System.Collections.IList>("LoadFoldBillData", new Carpa.Collections.HashObject(new string[] { "rowData" }, new object[] { rowData }), onSuccess);
        }

        public void SaveBillData(Carpa.Collections.IHashObject ndxData, Carpa.Net.WebServiceSucceedEventHandler<int> onSuccess)
        {
            base.Invoke<int>("SaveBillData", new Carpa.Collections.HashObject(new string[] { "ndxData" }, new object[] { ndxData }), onSuccess);
        }

        public void SaveDetails(Carpa.Collections.IHashObject allDetail, int vchcode, Carpa.Net.WebServiceSucceedEventHandler onSuccess)
        {
            base.Invoke("SaveDetails", new Carpa.Collections.HashObject(new string[] { "allDetail", "vchcode" }, new object[] { allDetail, vchcode }), onSuccess);
        }

        public void SaveMrpNdx(Carpa.Collections.IHashObject ndxData, Carpa.Net.WebServiceSucceedEventHandler<int> onSuccess)
        {
            base.Invoke<int>("SaveMrpNdx", new Carpa.Collections.HashObject(new string[] { "ndxData" }, new object[] { ndxData }), onSuccess);
        }

        public void UpdateAdviseFlag(Carpa.Collections.IHashObject rowData)
        {
            base.Invoke("UpdateAdviseFlag", new Carpa.Collections.HashObject(new string[] { "rowData" }, new object[] { rowData }));
        }
    }
}
