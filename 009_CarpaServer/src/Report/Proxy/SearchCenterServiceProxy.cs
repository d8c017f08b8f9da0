using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's SearchCenter page.
    /// </summary>
    public class SearchCenterServiceProxy : PageServiceProxy
    {
        public SearchCenterServiceProxy()
            : base("CarpaServer/CarpaServer.Report.SearchCenterService.ajax")
        {
        }

        public void GetGrid(object reportName, Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
        {
            base.Invoke<System.Collections.IList>("GetGrid", new Carpa.Collections.HashObject(new string[] { "reportName" }, new object[] { reportName }), onSuccess);
        }

        public void GetTreeData(int xq, Carpa.Net.WebServiceSucceedEventHandler<object> onSuccess)
        {
            base.Invoke<object>("GetTreeData", new Carpa.Collections.HashObject(new string[] { "xq" }, new object[] { xq }), onSuccess);
        }
    }
}
