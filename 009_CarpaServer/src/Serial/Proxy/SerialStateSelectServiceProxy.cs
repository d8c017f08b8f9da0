using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Serial.Proxy
{
	/// <summary>
	/// CarpaServer.Serial.SerialStateSelectServiceProxy
	/// </summary>
	public class SerialStateSelectServiceProxy : PageServiceProxy
	{
		/// <summary>
		/// SerialStateSelectServiceProxy类的构造函数
		/// </summary>
		public SerialStateSelectServiceProxy() : base("CarpaServer/CarpaServer.Serial.SerialStateSelectService.ajax") { }
	}
}
