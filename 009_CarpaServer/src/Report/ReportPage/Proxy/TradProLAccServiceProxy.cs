using Carpa.Net;

namespace CarpaServer.Report.ReportPage.Proxy
{
    /// <summary>
    /// The page service of the client's TradProLAcc page.
    /// </summary>
    public class TradProLAccServiceProxy : PageServiceProxy
    {
        public TradProLAccServiceProxy()
            : base("CarpaServer/CarpaServer.Report.ReportPage.TradProLAccService.ajax")
        {
        }

        /// <summary>
        /// Turns the period's business into vouchers; "result" below 0 fails with "@retmsg".
        /// </summary>
        public Carpa.Collections.IHashObject TradproLacc(Carpa.Collections.IHashObject reqobj)
        {
            return Invoke<Carpa.Collections.IHashObject>("TradproLacc", new[] { "reqobj" }, new object[] { reqobj });
        }
    }
}
