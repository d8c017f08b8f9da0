using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's ShowError page.
    /// </summary>
    public class ShowErrorServiceProxy : PageServiceProxy
    {
        public ShowErrorServiceProxy()
            : base("CarpaServer/CarpaServer.Report.ShowErrorService.ajax")
        {
        }

        public void DelRepeartSnCode(int vchcode)
        {
            base.Invoke("DelRepeartSnCode", new Carpa.Collections.HashObject(new string[] { "vchcode" }, new object[] { vchcode }));
        }
    }
}
