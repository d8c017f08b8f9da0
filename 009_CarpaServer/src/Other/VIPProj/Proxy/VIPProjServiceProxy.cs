using Carpa.Net;

namespace CarpaServer.Other.VIPProj.Proxy
{
    /// <summary>
    /// The page service of the client's VIPProj page.
    /// </summary>
    public class VIPProjServiceProxy : PageServiceProxy
    {
        public VIPProjServiceProxy()
            : base("CarpaServer/CarpaServer.Other.VIPProj.VIPProjService.ajax")
        {
        }

        public Carpa.Collections.IHashObject DealTmpDlyBill(Carpa.Collections.IHashObject obj)
        {
            return base.Invoke<Carpa.Collections.IHashObject>("DealTmpDlyBill", new Carpa.Collections.HashObject(new string[] { "obj" }, new object[] { obj }));
        }

        public void DeleteNdxData(string retvchcode)
        {
            base.Invoke("DeleteNdxData", new Carpa.Collections.HashObject(new string[] { "retvchcode" }, new object[] { retvchcode }));
        }

        public string GetDefaultAtypeLimit(int arg0, string crash_AType)
        {
            return base.Invoke<string>("GetDefaultAtypeLimit", new Carpa.Collections.HashObject(new string[] { "arg0", "crash_AType" }, new object[] { arg0, crash_AType }));
        }

        public string GetLastDate()
        {
            return base.Invoke<string>("GetLastDate", new Carpa.Collections.HashObject());
        }

        public string GetNowProjCount(string arg0, string ptypeid, int arg2)
        {
            return base.Invoke<string>("GetNowProjCount", new Carpa.Collections.HashObject(new string[] { "arg0", "ptypeid", "arg2" }, new object[] { arg0, ptypeid, arg2 }));
        }

        public object GetUnitPrice(string ptypeid, int arg1)
        {
            return base.Invoke<object>("GetUnitPrice", new Carpa.Collections.HashObject(new string[] { "ptypeid", "arg1" }, new object[] { ptypeid, arg1 }));
        }

        public Carpa.Collections.IHashObject GetVipCardInfo(string arg0)
        {
            return base.Invoke<Carpa.Collections.IHashObject>("GetVipCardInfo", new Carpa.Collections.HashObject(new string[] { "arg0" }, new object[] { arg0 }));
        }

        public void GetVipInfo(Carpa.Collections.IHashObject action1PageParams, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
        {
            base.Invoke<Carpa.Collections.IHashObject>("GetVipInfo", new Carpa.Collections.HashObject(new string[] { "action1PageParams" }, new object[] { action1PageParams }), onSuccess);
        }

        public Carpa.Collections.IHashObject GetVipInfo(object arg0)
        {
            return base.Invoke<Carpa.Collections.IHashObject>("GetVipInfo", new Carpa.Collections.HashObject(new string[] { "arg0" }, new object[] { arg0 }));
        }

        public void IncVchNumber(int _vchType, object macAddress)
        {
            base.Invoke("IncVchNumber", new Carpa.Collections.HashObject(new string[] { "_vchType", "macAddress" }, new object[] { _vchType, macAddress }));
        }

        public void IncVchNumberDraft(int _vchType, object macAddress, Carpa.Net.WebServiceSucceedEventHandler onSuccess)
        {
            base.Invoke("IncVchNumberDraft", new Carpa.Collections.HashObject(new string[] { "_vchType", "macAddress" }, new object[] { _vchType, macAddress }), onSuccess);
        }

        public bool Ischeckcalss(string arg0, string ptypeId)
        {
            return base.Invoke<bool>("Ischeckcalss", new Carpa.Collections.HashObject(new string[] { "arg0", "ptypeId" }, new object[] { arg0, ptypeId }));
        }

        public bool Ischeckdel(string arg0, string ptypeId)
        {
            return base.Invoke<bool>("Ischeckdel", new Carpa.Collections.HashObject(new string[] { "arg0", "ptypeId" }, new object[] { arg0, ptypeId }));
        }

        public bool IsExistUnit(string ptypeId, int unit)
        {
            return base.Invoke<bool>("IsExistUnit", new Carpa.Collections.HashObject(new string[] { "ptypeId", "unit" }, new object[] { ptypeId, unit }));
        }

        public void LoadVipProjDetail(Carpa.Collections.IHashObject obj, Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
        {
            base.Invoke<System.Collections.IList>("LoadVipProjDetail", new Carpa.Collections.HashObject(new string[] { "obj" }, new object[] { obj }), onSuccess);
        }

        public void LoadVipProjNdx(Carpa.Collections.IHashObject obj, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
        {
            base.Invoke<Carpa.Collections.IHashObject>("LoadVipProjNdx", new Carpa.Collections.HashObject(new string[] { "obj" }, new object[] { obj }), onSuccess);
        }

        public void SaveVipProjNdx(Carpa.Collections.IHashObject most, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
        {
            base.Invoke<Carpa.Collections.IHashObject>("SaveVipProjNdx", new Carpa.Collections.HashObject(new string[] { "most" }, new object[] { most }), onSuccess);
        }

        public Carpa.Collections.IHashObject SaveVipProjNdxDetail(Carpa.Collections.IHashObject obj)
        {
            return base.Invoke<Carpa.Collections.IHashObject>("SaveVipProjNdxDetail", new Carpa.Collections.HashObject(new string[] { "obj" }, new object[] { obj }));
        }
    }
}
