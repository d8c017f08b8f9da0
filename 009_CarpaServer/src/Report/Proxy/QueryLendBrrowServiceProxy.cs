using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's QueryLendBrrow page.
    /// </summary>
    public class QueryLendBrrowServiceProxy : PageServiceProxy
    {
        public QueryLendBrrowServiceProxy()
            : base("CarpaServer/CarpaServer.Report.QueryLendBrrowService.ajax")
        {
        }

        public void GetDataSource(Carpa.Collections.IHashObject pageParams, Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
        {
            base.Invoke<System.Collections.IList>("GetDataSource", new Carpa.Collections.HashObject(new string[] { "pageParams" }, new object[] { pageParams }), onSuccess);
        }
    }
}
