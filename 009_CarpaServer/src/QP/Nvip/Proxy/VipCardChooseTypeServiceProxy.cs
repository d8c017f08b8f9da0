using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.QP.Nvip.Proxy
{
	/// <summary>
	/// VipCardChooseTypeServiceProxy VIP卡选择[功能]
	/// </summary>
	public class VipCardChooseTypeServiceProxy : PageServiceProxy
	{
		/// <summary>
		/// 要使用的ajax文件
		/// </summary>
		public VipCardChooseTypeServiceProxy() :
			base("CarpaServer/CarpaServer.QP.Nvip.VipCardChooseTypeService.ajax")
		{
		}
	}
}
