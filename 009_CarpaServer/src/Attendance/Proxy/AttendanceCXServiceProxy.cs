/*
 * Binds a proxy to the remote AttendanceCXService .ajax address and adds no operations of its own.
 */
using System.Web;

using Carpa;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Attendance.Proxy
{
    using CarpaServer;

    public class AttendanceCXServiceProxy : PageServiceProxy
    {
        public AttendanceCXServiceProxy()
            : base("CarpaServer/CarpaServer.Attendance.AttendanceCXService.ajax")
        {
        }
    }
}
