using System.Windows;
using Carpa.Net;
using Carpa.Collections;
namespace CarpaServer.QP.Nvip.Proxy
{
	/// <summary>
	/// Binds a PageServiceProxy to the VipMCardALertInputService ajax endpoint and adds no methods.
	/// </summary>
	public class VipMCardALertInputServiceProxy : Carpa.Net.PageServiceProxy
	{
		public VipMCardALertInputServiceProxy() : base("CarpaServer/CarpaServer.QP.Nvip.VipMCardALertInputService.ajax"){}
	}
}
