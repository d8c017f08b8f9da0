using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's WaitForPriceAudit page.
    /// </summary>
    public class WaitForPriceAuditServiceProxy : PageServiceProxy
    {
        public WaitForPriceAuditServiceProxy()
            : base("CarpaServer/CarpaServer.Report.WaitForPriceAuditService.ajax")
        {
        }

        public int CanAuditcancel(string vchcode, string mode)
        {
            return base.Invoke<int>("CanAuditcancel", new Carpa.Collections.HashObject(new string[] { "vchcode", "mode" }, new object[] { vchcode, mode }));
        }

        public int GetAuditDlyState(string ptypeid, string ktypeid, string vchcode, string p4)
        {
            return base.Invoke<int>("GetAuditDlyState", new Carpa.Collections.HashObject(new string[] { "ptypeid", "ktypeid", "vchcode", "p4" }, new object[] { ptypeid, ktypeid, vchcode, p4 }));
        }

        public int ModifyOneData(Carpa.Collections.IHashObject pageParams)
        {
            return base.Invoke<int>("ModifyOneData", new Carpa.Collections.HashObject(new string[] { "pageParams" }, new object[] { pageParams }));
        }

        public void ModifyOrAuditPriceAudit(Carpa.Collections.IHashObject param, Carpa.Net.WebServiceSucceedEventHandler<object> onSuccess)
        {
            base.Invoke<object>("ModifyOrAuditPriceAudit", new Carpa.Collections.HashObject(new string[] { "param" }, new object[] { param }), onSuccess);
        }

        public System.Collections.IList SelectPriceType()
        {
            return base.Invoke<System.Collections.IList>("SelectPriceType", new Carpa.Collections.HashObject());
        }

        public System.Collections.IList SelectSaveTmptab(bool isKtype)
        {
            return base.Invoke<System.Collections.IList>("SelectSaveTmptab", new Carpa.Collections.HashObject(new string[] { "isKtype" }, new object[] { isKtype }));
        }
    }
}
