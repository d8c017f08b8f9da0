using Carpa.Net;

namespace CarpaServer.Common.Proxy
{
    /// <summary>
    /// The page service of the client's frmQueryTerm page.
    /// </summary>
    public class frmQueryTermServiceProxy : PageServiceProxy
    {
        public frmQueryTermServiceProxy()
            : base("CarpaServer/CarpaServer.Common.frmQueryTermService.ajax")
        {
        }

        public void SavaData(object saveData, string userID, object beginDate, object endDate, Carpa.Net.WebServiceSucceedEventHandler onSuccess)
        {
            base.Invoke("SavaData", new Carpa.Collections.HashObject(new string[] { "saveData", "userID", "beginDate", "endDate" }, new object[] { saveData, userID, beginDate, endDate }), onSuccess);
        }
    }
}
