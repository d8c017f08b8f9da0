/*
 * Client proxy that sends page service calls to the account service's ajax endpoint; it adds no
 * methods of its own.
 */
namespace CarpaServer.Account.Proxy
{
	using System.Windows; 
	using System.Windows.Browser;
	using Carpa.Collections; 
	using Carpa.Extensions; 
 
	public class BillDzCxGcServiceProxy : Carpa.Net.PageServiceProxy
	{ 
		public BillDzCxGcServiceProxy() 
			: base("CarpaServer/CarpaServer.Account.BillDzCxGcService.ajax") { } 
	} 
}
