/*
 * Client proxy bound to the AttendanceLimitSetupService ajax path, with no call methods of its
 * own.
 */
namespace CarpaServer.Attendance.Proxy {
    

    public class AttendanceLimitSetupServiceProxy:Carpa.Net.PageServiceProxy {
        public AttendanceLimitSetupServiceProxy()
            : base("CarpaServer/CarpaServer.Attendance.AttendanceLimitSetupService.ajax") {
        }
    }
}
