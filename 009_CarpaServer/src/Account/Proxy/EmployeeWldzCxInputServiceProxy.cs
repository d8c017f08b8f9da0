/*
 * Points a page service proxy at the EmployeeWldzCxInputService ajax path and adds no calls of its
 * own.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Account.Proxy
{
    public class EmployeeWldzCxInputServiceProxy : Carpa.Net.PageServiceProxy
    {
		public EmployeeWldzCxInputServiceProxy() : base("CarpaServer/CarpaServer.Account.EmployeeWldzCxInputService.ajax") { }
		
    }
}
