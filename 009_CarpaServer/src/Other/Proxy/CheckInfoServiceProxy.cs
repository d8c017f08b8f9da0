using Carpa.Net;

namespace CarpaServer.Other.Proxy
{
    /// <summary>
    /// The page service of the client's CheckInfo page.
    /// </summary>
    public class CheckInfoServiceProxy : PageServiceProxy
    {
        public CheckInfoServiceProxy()
            : base("CarpaServer/CarpaServer.Other.CheckInfoService.ajax")
        {
        }

        public bool BillChange(int curVchCode, int dlyOrder, int curVchtype)
        {
            return base.Invoke<bool>("BillChange", new Carpa.Collections.HashObject(new string[] { "curVchCode", "dlyOrder", "curVchtype" }, new object[] { curVchCode, dlyOrder, curVchtype }));
        }

        public bool BillExist(int curVchCode)
        {
            return base.Invoke<bool>("BillExist", new Carpa.Collections.HashObject(new string[] { "curVchCode" }, new object[] { curVchCode }));
        }

        public void GetDatasource2(Carpa.Collections.IHashObject arg0, Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
        {
            base.Invoke<System.Collections.IList>("GetDatasource2", new Carpa.Collections.HashObject(new string[] { "arg0" }, new object[] { arg0 }), onSuccess);
        }

        public Carpa.Collections.IHashObject GetOperatorIdAndSaveData(string vchCode)
        {
            return base.Invoke<Carpa.Collections.IHashObject>("GetOperatorIdAndSaveData", new Carpa.Collections.HashObject(new string[] { "vchCode" }, new object[] { vchCode }));
        }

        public string GetVchType()
        {
            return base.Invoke<string>("GetVchType", new Carpa.Collections.HashObject());
        }

        public Carpa.Collections.IHashObject IsUnique(string sCode)
        {
            return base.Invoke<Carpa.Collections.IHashObject>("IsUnique", new Carpa.Collections.HashObject(new string[] { "sCode" }, new object[] { sCode }));
        }

        public void LoadCheckInfoSnDetails(int curVchCode, int curVchtype, Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
        {
            base.Invoke<System.Collections.IList>("LoadCheckInfoSnDetails", new Carpa.Collections.HashObject(new string[] { "curVchCode", "curVchtype" }, new object[] { curVchCode, curVchtype }), onSuccess);
        }

        public void LoadVchSnDetails(Carpa.Collections.IHashObject arg0, Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
        {
            base.Invoke<System.Collections.IList>("LoadVchSnDetails", new Carpa.Collections.HashObject(new string[] { "arg0" }, new object[] { arg0 }), onSuccess);
        }

        public void SaveCheckData(System.Collections.IList propertys, Carpa.Collections.IHashObject save, Carpa.Net.WebServiceSucceedEventHandler onSuccess)
        {
            base.Invoke("SaveCheckData", new Carpa.Collections.HashObject(new string[] { "propertys", "save" }, new object[] { propertys, save }), onSuccess);
        }
    }
}
