using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Attendance.Proxy
{
	/// <summary>
	/// CarpaServer.Attendance.ABSENCECXServiceProxy
	/// </summary>
	public class ABSENCECXServiceProxy : PageServiceProxy
	{
		/// <summary>
		/// ABSENCECXServiceProxy类的构造函数
		/// </summary>
		public ABSENCECXServiceProxy() : base("CarpaServer/CarpaServer.Attendance.ABSENCECXService.ajax") { }
	}
}
