using Carpa.Net;

namespace CarpaServer.Report.finance.Proxy
{
    /// <summary>
    /// The page service of the client's FtypeCollect page.
    /// </summary>
    public class FtypeCollectServiceProxy : PageServiceProxy
    {
        public FtypeCollectServiceProxy()
            : base("CarpaServer/CarpaServer.Report.finance.FtypeCollectService.ajax")
        {
        }

        public System.Collections.IList GetCountCollect(Carpa.Collections.IHashObject arg0)
        {
            return base.Invoke<System.Collections.IList>("GetCountCollect", new Carpa.Collections.HashObject(new string[] { "arg0" }, new object[] { arg0 }));
        }
    }
}
