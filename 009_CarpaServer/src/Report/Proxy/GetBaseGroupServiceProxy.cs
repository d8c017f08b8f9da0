using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's GetBaseGroup page.
    /// </summary>
    public class GetBaseGroupServiceProxy : PageServiceProxy
    {
        public GetBaseGroupServiceProxy()
            : base("CarpaServer/CarpaServer.Report.GetBaseGroupService.ajax")
        {
        }

        public void BasicInfoDelete(Carpa.Collections.IHashObject obj, Carpa.Net.WebServiceSucceedEventHandler<int> onSuccess)
        {
            base.Invoke<int>("BasicInfoDelete", new Carpa.Collections.HashObject(new string[] { "obj" }, new object[] { obj }), onSuccess);
        }

        public void CanBeClassed(Carpa.Collections.IHashObject obj, Carpa.Net.WebServiceSucceedEventHandler<int> onSuccess)
        {
            base.Invoke<int>("CanBeClassed", new Carpa.Collections.HashObject(new string[] { "obj" }, new object[] { obj }), onSuccess);
        }

        public void CheckAddRight(string mode, string tempParid, Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess)
        {
            base.Invoke<bool>("CheckAddRight", new Carpa.Collections.HashObject(new string[] { "mode", "tempParid" }, new object[] { mode, tempParid }), onSuccess);
        }

        public bool CheckKWDetailExist(string tempTypeId)
        {
            return base.Invoke<bool>("CheckKWDetailExist", new Carpa.Collections.HashObject(new string[] { "tempTypeId" }, new object[] { tempTypeId }));
        }

        public bool CheckStopOrDelete(Carpa.Collections.IHashObject tempObj)
        {
            return base.Invoke<bool>("CheckStopOrDelete", new Carpa.Collections.HashObject(new string[] { "tempObj" }, new object[] { tempObj }));
        }

        public bool CheckXJTypeIsUsed(string code)
        {
            return base.Invoke<bool>("CheckXJTypeIsUsed", new Carpa.Collections.HashObject(new string[] { "code" }, new object[] { code }));
        }

        public void DelKWDetail(string tempTypeId)
        {
            base.Invoke("DelKWDetail", new Carpa.Collections.HashObject(new string[] { "tempTypeId" }, new object[] { tempTypeId }));
        }

        public Carpa.Collections.IHashObject GetFtypeInfo(string id)
        {
            return base.Invoke<Carpa.Collections.IHashObject>("GetFtypeInfo", new Carpa.Collections.HashObject(new string[] { "id" }, new object[] { id }));
        }

        public System.Collections.IList GetPriceColumn()
        {
            return base.Invoke<System.Collections.IList>("GetPriceColumn", new Carpa.Collections.HashObject());
        }

        public int IsDelZC(string typeid)
        {
            return base.Invoke<int>("IsDelZC", new Carpa.Collections.HashObject(new string[] { "typeid" }, new object[] { typeid }));
        }

        public bool isKtypeStop(string slktypeid)
        {
            return base.Invoke<bool>("isKtypeStop", new Carpa.Collections.HashObject(new string[] { "slktypeid" }, new object[] { slktypeid }));
        }

        public void SaveGoodsOrder(System.Collections.IList dataList, Carpa.Collections.IHashObject argHash, Carpa.Net.WebServiceSucceedEventHandler<int> onSuccess)
        {
            base.Invoke<int>("SaveGoodsOrder", new Carpa.Collections.HashObject(new string[] { "dataList", "argHash" }, new object[] { dataList, argHash }), onSuccess);
        }

        public void SetGoodsStop(Carpa.Collections.IHashObject obj, Carpa.Net.WebServiceSucceedEventHandler<int> onSuccess)
        {
            base.Invoke<int>("SetGoodsStop", new Carpa.Collections.HashObject(new string[] { "obj" }, new object[] { obj }), onSuccess);
        }
    }
}
