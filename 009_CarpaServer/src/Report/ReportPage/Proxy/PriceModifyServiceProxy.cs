using Carpa.Net;

namespace CarpaServer.Report.ReportPage.Proxy
{
    /// <summary>
    /// The page service of the client's PriceModify page.
    /// </summary>
    public class PriceModifyServiceProxy : PageServiceProxy
    {
        public PriceModifyServiceProxy()
            : base("CarpaServer/CarpaServer.Report.ReportPage.PriceModifyService.ajax")
        {
        }

        public bool CheckPriceAudit(Carpa.Collections.IHashObject search)
        {
            return base.Invoke<bool>("CheckPriceAudit", new Carpa.Collections.HashObject(new string[] { "search" }, new object[] { search }));
        }

        public bool CheckPriceAuditEx(Carpa.Collections.IHashObject search)
        {
            return base.Invoke<bool>("CheckPriceAuditEx", new Carpa.Collections.HashObject(new string[] { "search" }, new object[] { search }));
        }

        public int GetAuditDlyCount(string prtypeid, int vchcode)
        {
            return base.Invoke<int>("GetAuditDlyCount", new Carpa.Collections.HashObject(new string[] { "prtypeid", "vchcode" }, new object[] { prtypeid, vchcode }));
        }

        public object GetAudtiBasePrice(Carpa.Collections.IHashObject search)
        {
            return base.Invoke<object>("GetAudtiBasePrice", new Carpa.Collections.HashObject(new string[] { "search" }, new object[] { search }));
        }

        public object GetOneBaseInfo(Carpa.Collections.IHashObject search)
        {
            return base.Invoke<object>("GetOneBaseInfo", new Carpa.Collections.HashObject(new string[] { "search" }, new object[] { search }));
        }

        public bool Ischeckcalss(string arg0, string typeid)
        {
            return base.Invoke<bool>("Ischeckcalss", new Carpa.Collections.HashObject(new string[] { "arg0", "typeid" }, new object[] { arg0, typeid }));
        }

        public bool Ischeckdel(string arg0, string typeid)
        {
            return base.Invoke<bool>("Ischeckdel", new Carpa.Collections.HashObject(new string[] { "arg0", "typeid" }, new object[] { arg0, typeid }));
        }

        public bool IsExistPriceAudit(int mode, int vchCode, string typeid, string ucode, string ktypeid)
        {
            return base.Invoke<bool>("IsExistPriceAudit", new Carpa.Collections.HashObject(new string[] { "mode", "vchCode", "typeid", "ucode", "ktypeid" }, new object[] { mode, vchCode, typeid, ucode, ktypeid }));
        }

        public bool IsExistPriceAuditEx(int mode, string typeid, string ucode, string ktypeid)
        {
            return base.Invoke<bool>("IsExistPriceAuditEx", new Carpa.Collections.HashObject(new string[] { "mode", "typeid", "ucode", "ktypeid" }, new object[] { mode, typeid, ucode, ktypeid }));
        }

        public System.Collections.IList SelectAuditPriceType(Carpa.Collections.IHashObject search)
        {
            return base.Invoke<System.Collections.IList>("SelectAuditPriceType", new Carpa.Collections.HashObject(new string[] { "search" }, new object[] { search }));
        }

        public object SelectPriceType(Carpa.Collections.IHashObject search)
        {
            return base.Invoke<object>("SelectPriceType", new Carpa.Collections.HashObject(new string[] { "search" }, new object[] { search }));
        }
    }
}
