using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's SNTrackCondition page.
    /// </summary>
    public class SNTrackConditionServiceProxy : PageServiceProxy
    {
        public SNTrackConditionServiceProxy()
            : base("CarpaServer/CarpaServer.Report.SNTrackConditionService.ajax")
        {
        }
    }
}
