using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's BalanceSheet page.
    /// </summary>
    public class BalanceSheetServiceProxy : PageServiceProxy
    {
        public BalanceSheetServiceProxy()
            : base("CarpaServer/CarpaServer.Report.BalanceSheetService.ajax")
        {
        }
    }
}
