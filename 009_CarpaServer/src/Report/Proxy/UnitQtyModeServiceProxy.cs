using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's UnitQtyMode page.
    /// </summary>
    public class UnitQtyModeServiceProxy : PageServiceProxy
    {
        public UnitQtyModeServiceProxy()
            : base("CarpaServer/CarpaServer.Report.UnitQtyModeService.ajax")
        {
        }

        /// <summary>
        /// The operator's price rights rows.
        /// </summary>
        public System.Collections.IList GetUserPriceLimitData(string userid)
        {
            return Invoke<System.Collections.IList>("GetUserPriceLimitData", new[] { "userid" }, new object[] { userid });
        }
    }
}
