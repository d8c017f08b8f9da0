using Carpa.Net;

namespace CarpaServer.Report.ReportPage.Proxy
{
    /// <summary>
    /// The page service of the client's GoodsPtypeQuery page.
    /// </summary>
    public class GoodsPtypeQueryServiceProxy : PageServiceProxy
    {
        public GoodsPtypeQueryServiceProxy()
            : base("CarpaServer/CarpaServer.Report.ReportPage.GoodsPtypeQueryService.ajax")
        {
        }

        public void GetComment(Carpa.Collections.IHashObject pageParams, Carpa.Net.WebServiceSucceedEventHandler<string> onSuccess)
        {
            base.Invoke<string>("GetComment", new Carpa.Collections.HashObject(new string[] { "pageParams" }, new object[] { pageParams }), onSuccess);
        }

        public void GetComment1(Carpa.Collections.IHashObject pageParams, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
        {
            base.Invoke<Carpa.Collections.IHashObject>("GetComment1", new Carpa.Collections.HashObject(new string[] { "pageParams" }, new object[] { pageParams }), onSuccess);
        }
    }
}
