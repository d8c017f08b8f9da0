using Carpa.Net;

namespace CarpaServer.Report.ReportPage.Proxy
{
    /// <summary>
    /// The page service of the client's JMDAllAccept page.
    /// </summary>
    public class JMDAllAcceptServiceProxy : PageServiceProxy
    {
        public JMDAllAcceptServiceProxy()
            : base("CarpaServer/CarpaServer.Report.ReportPage.JMDAllAcceptService.ajax")
        {
        }

        public System.Collections.IList GetAcceptData(Carpa.Collections.IHashObject pageParams)
        {
            return base.Invoke<System.Collections.IList>("GetAcceptData", new Carpa.Collections.HashObject(new string[] { "pageParams" }, new object[] { pageParams }));
        }

        public void SetAcceptData(System.Collections.IList list)
        {
            base.Invoke("SetAcceptData", new Carpa.Collections.HashObject(new string[] { "list" }, new object[] { list }));
        }

        public void DeleteAcceptData(int vchcode)
        {
            base.Invoke("DeleteAcceptData", new Carpa.Collections.HashObject(new string[] { "vchcode" }, new object[] { vchcode }));
        }
    }
}
