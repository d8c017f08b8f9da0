using System.Windows;
using Carpa.Net;
using Carpa.Collections;
namespace CarpaServer.QP.Base.Proxy
{
	/// <summary>
	/// Binds a PageServiceProxy to the MultAutoTypeSelectorService ajax endpoint without adding any
	/// methods.
	/// </summary>
	public class MultAutoTypeSelectorServiceProxy : Carpa.Net.PageServiceProxy
	{
		public MultAutoTypeSelectorServiceProxy() : base("CarpaServer/CarpaServer.QP.Base.MultAutoTypeSelectorService.ajax"){}
	}
}
