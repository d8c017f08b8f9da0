using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Report.ReportPage.Proxy
{
    /// <summary>
    /// The page service of the client's AcMonthEnd page.
    /// </summary>
    public class AcMonthEndServiceProxy : PageServiceProxy
    {
        public AcMonthEndServiceProxy()
            : base("CarpaServer/CarpaServer.Report.ReportPage.AcMonthEndService.ajax")
        {
        }

        /// <summary>
        /// The number of accounting months in the system.
        /// </summary>
        public int GetPeriodNum()
        {
            return Invoke<int>("GetPeriodNum", new HashObject());
        }

        /// <summary>
        /// Closes the current accounting month; a negative reply is the error code.
        /// </summary>
        public int AcMonthClose()
        {
            return Invoke<int>("AcMonthClose", new HashObject());
        }

        /// <summary>
        /// Reopens the last closed accounting month as of the login date (yyyy-MM-dd); a negative reply is the error code.
        /// </summary>
        public int AcUnMonthClose(string date)
        {
            return Invoke<int>("AcUnMonthClose", new HashObject(new string[] { "date" }, new object[] { date }));
        }

        /// <summary>
        /// Refreshes the state of the opening and the periods after a close or reopen.
        /// </summary>
        public void SetInitOver()
        {
            Invoke("SetInitOver", new HashObject());
        }
    }
}
