using Carpa.Net;
using Carpa.Collections;
namespace CarpaServer.NewOA.Proxy
{
	/// <summary>
	/// 吹一吹发送个人端
	/// </summary>
	public class BBS_PersonalSendServiceProxy : PageServiceProxy
	{
		
		/// <summary>
		/// 吹一吹发送个人端
		/// </summary>
		public BBS_PersonalSendServiceProxy()
		:base("CarpaServer/CarpaServer.NewOA.BBS_PersonalSendService.ajax")
		{
		}
	}
}
