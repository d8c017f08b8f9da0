using Carpa.Net;

namespace CarpaServer.UFO.Proxy
{
    /// <summary>
    /// The page service of the client's SelCustomRpt page.
    /// </summary>
    public class SelCustomRptServiceProxy : PageServiceProxy
    {
        public SelCustomRptServiceProxy()
            : base("CarpaServer/CarpaServer.UFO.SelCustomRptService.ajax")
        {
        }

        /// <summary>
        /// Deletes the custom report.
        /// </summary>
        public void DeleteRpt(int rptid, WebServiceSucceedEventHandler onSuccess)
        {
            Invoke("DeleteRpt", new[] { "rptid" }, new object[] { rptid }, onSuccess);
        }

        /// <summary>
        /// The custom reports.
        /// </summary>
        public void GetCustomRptList(WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
        {
            Invoke<System.Collections.IList>("GetCustomRptList", new string[0], new object[0], onSuccess);
        }

        /// <summary>
        /// Whether the report is gone.
        /// </summary>
        public bool IsDeleted(int rptid)
        {
            return Invoke<bool>("IsDeleted", new[] { "rptid" }, new object[] { rptid });
        }
    }
}
