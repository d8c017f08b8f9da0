using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's SelectFixedCondition page.
    /// </summary>
    public class SelectFixedConditionServiceProxy : PageServiceProxy
    {
        public SelectFixedConditionServiceProxy()
            : base("CarpaServer/CarpaServer.Report.SelectFixedConditionService.ajax")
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
