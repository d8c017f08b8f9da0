/*
 * Proxy bound to the AttendanceCXMXService .ajax path; it declares no methods beyond what
 * PageServiceProxy provides.
 */
namespace CarpaServer.Attendance.Proxy
{
    using Carpa;
    using Carpa.Collections;
    using Carpa.Net;

    public class AttendanceCXMXServiceProxy : PageServiceProxy
    {
        public AttendanceCXMXServiceProxy()
            : base("CarpaServer/CarpaServer.Attendance.AttendanceCXMXService.ajax")
        { }
    }
}
