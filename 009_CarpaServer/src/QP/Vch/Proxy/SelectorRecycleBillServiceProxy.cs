using System.Windows;
using Carpa.Net;
using Carpa.Collections;
namespace CarpaServer.QP.Vch.Proxy
{
	/// <summary>
	/// Binds a PageServiceProxy to the SelectorRecycleBillService ajax endpoint and adds nothing
	/// beyond the constructor.
	/// </summary>
	public class SelectorRecycleBillServiceProxy : Carpa.Net.PageServiceProxy
	{
		public SelectorRecycleBillServiceProxy() : base("CarpaServer/CarpaServer.QP.Vch.SelectorRecycleBillService.ajax"){}
	}
}
