using Carpa.Net;

namespace CarpaServer.Report.ReportPage.Proxy
{
    /// <summary>
    /// The page service of the client's ChooseCondition page.
    /// </summary>
    public class ChooseConditionServiceProxy : PageServiceProxy
    {
        public ChooseConditionServiceProxy()
            : base("CarpaServer/CarpaServer.Report.ReportPage.ChooseConditionService.ajax")
        {
        }
    }
}
