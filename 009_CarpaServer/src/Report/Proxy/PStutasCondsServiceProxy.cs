using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's PStutasConds page.
    /// </summary>
    public class PStutasCondsServiceProxy : PageServiceProxy
    {
        public PStutasCondsServiceProxy()
            : base("CarpaServer/CarpaServer.Report.PStutasCondsService.ajax")
        {
        }

        /// <summary>
        /// Keeps the operator's date range when "save" is checked.
        /// </summary>
        public void SavaData(bool save, string userid, string begindate, string enddate, WebServiceSucceedEventHandler onSuccess)
        {
            Invoke("SavaData", new[] { "save", "userid", "begindate", "enddate" }, new object[] { save, userid, begindate, enddate }, onSuccess);
        }
    }
}
