using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's ErpUpdateFun page.
    /// </summary>
    public class ErpUpdateFunProxy : PageServiceProxy
    {
        public ErpUpdateFunProxy()
            : base("CarpaServer/CarpaServer.Report.ErpUpdateFun.ajax")
        {
        }

        public string GetErpErrVchcode(string p1)
        {
            return base.Invoke<string>("GetErpErrVchcode", new Carpa.Collections.HashObject(new string[] { "p1" }, new object[] { p1 }));
        }

        public void UpdateErrorSn()
        {
            base.Invoke("UpdateErrorSn", new Carpa.Collections.HashObject());
        }
    }
}
