/*
 * Declares one proxy type that only passes a fixed service path to Carpa.Net.PageServiceProxy.
 */
namespace CarpaServer.Account.Proxy
{
	using System.Xml.Serialization;


	public class DepEmployeeArApDetailServiceProxy : Carpa.Net.PageServiceProxy
	{
		public DepEmployeeArApDetailServiceProxy() : base("CarpaServer/CarpaServer.Account.DepEmployeeArApDetailService.ajax") { }
	}
}
