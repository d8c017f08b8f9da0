using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's AtypeManyInfo page.
    /// </summary>
    public class AtypeManyInfoServiceProxy : PageServiceProxy
    {
        public AtypeManyInfoServiceProxy()
            : base("CarpaServer/CarpaServer.Report.AtypeManyInfoService.ajax")
        {
        }

        /// <summary>
        /// How many years of the fiscal year "periodyear" the many-year account view spans.
        /// </summary>
        public int GetYearCount(string periodyear)
        {
            return Invoke<int>("GetYearCount", new[] { "periodyear" }, new object[] { periodyear });
        }

        /// <summary>
        /// The years' rows (one total column each).
        /// </summary>
        public System.Collections.IList GetYearName(string periodyear)
        {
            return Invoke<System.Collections.IList>("GetYearName", new[] { "periodyear" }, new object[] { periodyear });
        }
    }
}
