/*
 * Points a page service proxy at the DepartmentHkFxFbService endpoint and declares no methods.
 */
namespace CarpaServer.Account.Proxy
{
	public class DepartmentHkFxFbServiceProxy : Carpa.Net.PageServiceProxy
	{
		public DepartmentHkFxFbServiceProxy() : base("CarpaServer/CarpaServer.Account.DepartmentHkFxFbService.ajax") {}

	}
} 
