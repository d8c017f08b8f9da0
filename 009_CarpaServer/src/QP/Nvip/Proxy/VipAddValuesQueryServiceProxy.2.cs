using System.Windows;
using Carpa.Net;
using Carpa.Collections;
namespace CarpaServer.QP.Nvip.Proxy
{
	/// <summary>
	/// Binds a PageServiceProxy to the VipAddValuesQueryService ajax endpoint and declares nothing
	/// else.
	/// </summary>
	public class VipAddValuesQueryServiceProxy : Carpa.Net.PageServiceProxy
	{
		public VipAddValuesQueryServiceProxy() : base("CarpaServer/CarpaServer.QP.Nvip.VipAddValuesQueryService.ajax"){}
	}
}
