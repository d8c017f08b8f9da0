using Carpa.Net;

namespace CarpaServer.Report.finance.Proxy
{
    /// <summary>
    /// The page service of the client's FinanceInputBasePage page.
    /// </summary>
    public class FinanceInputBasePageServiceProxy : PageServiceProxy
    {
        public FinanceInputBasePageServiceProxy()
            : base("CarpaServer/CarpaServer.Report.finance.FinanceInputBasePageService.ajax")
        {
        }
    }
}
