using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's CourseManageReport page.
    /// </summary>
    public class CourseManageReportServiceProxy : PageServiceProxy
    {
        public CourseManageReportServiceProxy()
            : base("CarpaServer/CarpaServer.Report.CourseManageReportService.ajax")
        {
        }
    }
}
