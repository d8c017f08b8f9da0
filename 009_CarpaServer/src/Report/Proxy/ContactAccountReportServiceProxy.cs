using System.Collections;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's ContactAccountReport page.
    /// </summary>
    public class ContactAccountReportServiceProxy : PageServiceProxy
    {
        public ContactAccountReportServiceProxy()
            : base("CarpaServer/CarpaServer.Report.ContactAccountReportService.ajax")
        {
        }

        /// <summary>
        /// Saves the changed rows of the account.
        /// </summary>
        public void SaveChange(IList changes, WebServiceSucceedEventHandler onSuccess)
        {
            Invoke("SaveChange", new[] { "changes" }, new object[] { changes }, onSuccess);
        }
    }
}
