using Carpa.Net;

namespace CarpaServer.Report.ReportPage.Proxy
{
    /// <summary>
    /// The page service of the client's FixedWorkLoadQry page.
    /// </summary>
    public class FixedWorkLoadQryServiceProxy : PageServiceProxy
    {
        public FixedWorkLoadQryServiceProxy()
            : base("CarpaServer/CarpaServer.Report.ReportPage.FixedWorkLoadQryService.ajax")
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
