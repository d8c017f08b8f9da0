using Carpa.Net;

namespace CarpaServer.Other.Proxy
{
    /// <summary>
    /// The page service of the client's BombillInput page.
    /// </summary>
    public class BombillInputServiceProxy : PageServiceProxy
    {
        public BombillInputServiceProxy()
            : base("CarpaServer/CarpaServer.Other.BombillInputService.ajax")
        {
        }

        public void BomDeleteDetail(int vchcode, Carpa.Net.WebServiceSucceedEventHandler onSuccess)
        {
            base.Invoke("BomDeleteDetail", new Carpa.Collections.HashObject(new string[] { "vchcode" }, new object[] { vchcode }), onSuccess);
        }

        public Carpa.Collections.IHashObject BomDetailInsert(Carpa.Collections.IHashObject gridData)
        {
            return base.Invoke<Carpa.Collections.IHashObject>("BomDetailInsert", new Carpa.Collections.HashObject(new string[] { "gridData" }, new object[] { gridData }));
        }

        public void BomNdxInsert(Carpa.Collections.IHashObject curBillData, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
        {
            base.Invoke<Carpa.Collections.IHashObject>("BomNdxInsert", new Carpa.Collections.HashObject(new string[] { "curBillData" }, new object[] { curBillData }), onSuccess);
        }

        public void GetProdQry(Carpa.Collections.IHashObject obj, Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
        {
            base.Invoke<System.Collections.IList>("GetProdQry", new Carpa.Collections.HashObject(new string[] { "obj" }, new object[] { obj }), onSuccess);
        }

        public bool Ischeckcalss(string arg0, string ptypeid)
        {
            return base.Invoke<bool>("Ischeckcalss", new Carpa.Collections.HashObject(new string[] { "arg0", "ptypeid" }, new object[] { arg0, ptypeid }));
        }

        public bool Ischeckdel(string arg0, string ptypeid)
        {
            return base.Invoke<bool>("Ischeckdel", new Carpa.Collections.HashObject(new string[] { "arg0", "ptypeid" }, new object[] { arg0, ptypeid }));
        }

        public bool IsExistBOM_Ndx(int vchcode)
        {
            return base.Invoke<bool>("IsExistBOM_Ndx", new Carpa.Collections.HashObject(new string[] { "vchcode" }, new object[] { vchcode }));
        }

        public Carpa.Collections.IHashObject IsExistBomNdxDetail(Carpa.Collections.IHashObject obj)
        {
            return base.Invoke<Carpa.Collections.IHashObject>("IsExistBomNdxDetail", new Carpa.Collections.HashObject(new string[] { "obj" }, new object[] { obj }));
        }

        public bool IsExistBomTypeID(string bomType)
        {
            return base.Invoke<bool>("IsExistBomTypeID", new Carpa.Collections.HashObject(new string[] { "bomType" }, new object[] { bomType }));
        }

        public bool IsExistUnit(string rowptypeid, int unit)
        {
            return base.Invoke<bool>("IsExistUnit", new Carpa.Collections.HashObject(new string[] { "rowptypeid", "unit" }, new object[] { rowptypeid, unit }));
        }

        public bool IsRepeatRec(string arg0, string arg1, string bomUserCode, string arg3, string arg4)
        {
            return base.Invoke<bool>("IsRepeatRec", new Carpa.Collections.HashObject(new string[] { "arg0", "arg1", "bomUserCode", "arg3", "arg4" }, new object[] { arg0, arg1, bomUserCode, arg3, arg4 }));
        }
    }
}
