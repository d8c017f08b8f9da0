using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's BusinessDraftReport page.
    /// </summary>
    public class BusinessDraftReportServiceProxy : PageServiceProxy
    {
        public BusinessDraftReportServiceProxy()
            : base("CarpaServer/CarpaServer.Report.BusinessDraftReportService.ajax")
        {
        }

        /// <summary>
        /// Whether bills go through audit; onSuccess gets the answer (the draft report's menu opens mode 3 or 1 by it).
        /// </summary>
        public void VchInAudit(WebServiceSucceedEventHandler<bool> onSuccess)
        {
            base.Invoke<bool>("VchInAudit", new Carpa.Collections.HashObject(), onSuccess);
        }
    }
}
