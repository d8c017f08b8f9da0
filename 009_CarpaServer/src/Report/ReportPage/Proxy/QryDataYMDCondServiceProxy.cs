using System.Collections;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Report.ReportPage.Proxy
{
    /// <summary>
    /// The page service of the client's QryDataYMDCond page.
    /// </summary>
    public class QryDataYMDCondServiceProxy : PageServiceProxy
    {
        public QryDataYMDCondServiceProxy()
            : base("CarpaServer/CarpaServer.Report.ReportPage.QryDataYMDCondService.ajax")
        {
        }

        /// <summary>
        /// The account years.
        /// </summary>
        public IList GetYearinfo()
        {
            return Invoke<IList>("GetYearinfo", new string[0], new object[0]);
        }

        /// <summary>
        /// The periods of the year.
        /// </summary>
        public IList GetPeriod(string year)
        {
            return Invoke<IList>("GetPeriod", new[] { "year" }, new object[] { year });
        }
    }
}
