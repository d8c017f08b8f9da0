using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's ProfitCalcDetails page.
    /// </summary>
    public class ProfitCalcDetailsServiceProxy : PageServiceProxy
    {
        public ProfitCalcDetailsServiceProxy()
            : base("CarpaServer/CarpaServer.Report.ProfitCalcDetailsService.ajax")
        {
        }
    }
}
