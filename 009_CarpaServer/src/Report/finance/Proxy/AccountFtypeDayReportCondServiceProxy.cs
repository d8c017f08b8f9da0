using Carpa.Net;

namespace CarpaServer.Report.finance.Proxy
{
    /// <summary>
    /// The page service of the client's AccountFtypeDayReportCond page.
    /// </summary>
    public class AccountFtypeDayReportCondServiceProxy : PageServiceProxy
    {
        public AccountFtypeDayReportCondServiceProxy()
            : base("CarpaServer/CarpaServer.Report.finance.AccountFtypeDayReportCondService.ajax")
        {
        }
    }
}
