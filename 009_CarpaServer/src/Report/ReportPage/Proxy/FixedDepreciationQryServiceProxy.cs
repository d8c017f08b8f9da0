using Carpa.Net;

namespace CarpaServer.Report.ReportPage.Proxy
{
    /// <summary>
    /// The page service of the client's FixedDepreciationQry page.
    /// </summary>
    public class FixedDepreciationQryServiceProxy : PageServiceProxy
    {
        public FixedDepreciationQryServiceProxy()
            : base("CarpaServer/CarpaServer.Report.ReportPage.FixedDepreciationQryService.ajax")
        {
        }

        /// <summary>
        /// The months (period, monthname) of the fiscal year.
        /// </summary>
        public System.Collections.IList LoadMonth(int yearperiod)
        {
            return Invoke<System.Collections.IList>("LoadMonth", new[] { "yearperiod" }, new object[] { yearperiod });
        }
    }
}
