using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's PriceAuditHisTory page.
    /// </summary>
    public class PriceAuditHisToryServiceProxy : PageServiceProxy
    {
        public PriceAuditHisToryServiceProxy()
            : base("CarpaServer/CarpaServer.Report.PriceAuditHisToryService.ajax")
        {
        }

        public System.Collections.IList SelectSaveTmptab(bool isKtype)
        {
            return base.Invoke<System.Collections.IList>("SelectSaveTmptab", new Carpa.Collections.HashObject(new string[] { "isKtype" }, new object[] { isKtype }));
        }
    }
}
