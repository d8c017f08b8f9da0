using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's CourseManageInput page.
    /// </summary>
    public class CourseManageInputServiceProxy : PageServiceProxy
    {
        public CourseManageInputServiceProxy()
            : base("CarpaServer/CarpaServer.Report.CourseManageInputService.ajax")
        {
        }
    }
}
