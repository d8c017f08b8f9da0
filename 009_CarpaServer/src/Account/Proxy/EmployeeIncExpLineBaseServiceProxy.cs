/*
 * Declares a page service proxy whose only content is the fixed ajax path handed to its base
 * class.
 */
using Carpa.Net;
using Carpa.Collections;
namespace CarpaServer.Account.Proxy
{
	public class EmployeeIncExpLineBaseServiceProxy : PageServiceProxy
	{
		public EmployeeIncExpLineBaseServiceProxy():base("CarpaServer/CarpaServer.Account.EmployeeIncExpLineBaseService.ajax")
		{}
	}
}
