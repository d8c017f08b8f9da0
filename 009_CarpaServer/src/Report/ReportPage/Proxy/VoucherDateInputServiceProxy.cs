using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Report.ReportPage.Proxy
{
    /// <summary>
    /// The page service of the client's VoucherDateInput page.
    /// </summary>
    public class VoucherDateInputServiceProxy : PageServiceProxy
    {
        public VoucherDateInputServiceProxy()
            : base("CarpaServer/CarpaServer.Report.ReportPage.VoucherDateInputService.ajax")
        {
        }

        /// <summary>
        /// The first date ("fbegin") of the period.
        /// </summary>
        public IHashObject GetFirstDate(string calendarPeriod, string systemPeriod)
        {
            return Invoke<IHashObject>("GetFirstDate", new[] { "calendarPeriod", "systemPeriod" }, new object[] { calendarPeriod, systemPeriod });
        }

        /// <summary>
        /// 0 when the date lies in the current account year.
        /// </summary>
        public int IsYearPeriod(IHashObject param)
        {
            return Invoke<int>("IsYearPeriod", new[] { "param" }, new object[] { param });
        }
    }
}
