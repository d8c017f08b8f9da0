using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's CourseManageUniversalInput page.
    /// </summary>
    public class CourseManageUniversalInputServiceProxy : PageServiceProxy
    {
        public CourseManageUniversalInputServiceProxy()
            : base("CarpaServer/CarpaServer.Report.CourseManageUniversalInputService.ajax")
        {
        }
    }
}
