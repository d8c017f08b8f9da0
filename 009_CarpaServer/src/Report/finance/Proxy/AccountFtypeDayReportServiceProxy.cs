using Carpa.Net;

namespace CarpaServer.Report.finance.Proxy
{
    /// <summary>
    /// The page service of the client's AccountFtypeDayReport page.
    /// </summary>
    public class AccountFtypeDayReportServiceProxy : PageServiceProxy
    {
        public AccountFtypeDayReportServiceProxy()
            : base("CarpaServer/CarpaServer.Report.finance.AccountFtypeDayReportService.ajax")
        {
        }
    }
}
