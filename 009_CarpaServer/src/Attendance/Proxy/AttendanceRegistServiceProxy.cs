/*
 * Client proxy for the AttendanceRegistService path. ManualRegist sends a hash of data with no
 * typed result. GetManualRegist fetches one hash by attendancetimeid, either through onSuccess or
 * returned directly by the second overload.
 */
namespace CarpaServer.Attendance.Proxy {
    

    public class AttendanceRegistServiceProxy:Carpa.Net.PageServiceProxy {
        public AttendanceRegistServiceProxy()
            : base("CarpaServer/CarpaServer.Attendance.AttendanceRegistService.ajax") {
        }

		
        
        public void ManualRegist(Carpa.Collections.IHashObject data,Carpa.Net.WebServiceSucceedEventHandler onSuccess) {
            base.Invoke("ManualRegist",new Carpa.Collections.HashObject(new[] {"data"},new object[] {data}),onSuccess,null);
        }

		
		
        
        public void GetManualRegist(string attendancetimeid,Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess) {
            base.Invoke<Carpa.Collections.IHashObject>("GetManualRegist",new Carpa.Collections.HashObject(new[] {"attendancetimeid"},new object[] {attendancetimeid}),onSuccess,null);
        }
        
        /// <summary>
        /// Builds the same request as the callback overload above, but the caller gets the hash
        /// object as the return value instead of through a handler.
        /// </summary>
        public Carpa.Collections.IHashObject GetManualRegist(string attendancetimeid) {
            return base.Invoke<Carpa.Collections.IHashObject>("GetManualRegist",new Carpa.Collections.HashObject(new[] {"attendancetimeid"},new object[] {attendancetimeid}));
        }
    }
}
