using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Common.Proxy
{
	/// <summary>
	/// CarpaServer.Common.DateTimeFilterServiceProxy
	/// </summary>
	public class DateTimeFilterServiceProxy : PageServiceProxy
	{
		/// <summary>
		/// DateTimeFilterServiceProxy类的构造函数
		/// </summary>
		public DateTimeFilterServiceProxy() : base("CarpaServer/CarpaServer.Common.DateTimeFilterService.ajax") { }
	}
}
