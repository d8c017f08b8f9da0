using System.Windows;
using Carpa.Net;
using Carpa.Collections;
namespace CarpaServer.QP.Repair.Proxy
{
	/// <summary>
	/// Binds a PageServiceProxy to the InsurancePtypeLineService ajax endpoint; the class has only
	/// its constructor.
	/// </summary>
	public class InsurancePtypeLineServiceProxy : Carpa.Net.PageServiceProxy
	{
		public InsurancePtypeLineServiceProxy() : base("CarpaServer/CarpaServer.QP.Repair.InsurancePtypeLineService.ajax"){}
	}
}
