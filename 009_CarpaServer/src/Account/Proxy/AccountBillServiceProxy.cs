/*
 * Declares six proxies that add no calls of their own; each only hands its service path to the
 * PageServiceProxy base. Every path follows one pattern: namespace CarpaServer.Account.Proxy and
 * class OutDatePayLjInputServiceProxy give
 * CarpaServer/CarpaServer.Account.OutDatePayLjInputService.ajax, which is the namespace without
 * .Proxy and the class name without Proxy.
 */
using Carpa.Net;
using Carpa.Collections;
namespace CarpaServer.Account.Proxy
{
	public class OutDatePayLjInputServiceProxy: Carpa.Net.PageServiceProxy
	{
		/// <summary>
		/// This string is the only data the class adds, so it alone decides which service the class
		/// addresses.
		/// </summary>
		public OutDatePayLjInputServiceProxy():base("CarpaServer/CarpaServer.Account.OutDatePayLjInputService.ajax"){}
	}
	public class OutDateGetLjInputServiceProxy: Carpa.Net.PageServiceProxy
	{
		public OutDateGetLjInputServiceProxy():base("CarpaServer/CarpaServer.Account.OutDateGetLjInputService.ajax"){}
	}
	public class Js_ExpAllocateReportServiceProxy: Carpa.Net.PageServiceProxy
	{
		public Js_ExpAllocateReportServiceProxy():base("CarpaServer/CarpaServer.Account.Js_ExpAllocateReportService.ajax"){}
	}
	public class EmployeeIncExpQueryInputServiceProxy: Carpa.Net.PageServiceProxy
	{
		public EmployeeIncExpQueryInputServiceProxy():base("CarpaServer/CarpaServer.Account.EmployeeIncExpQueryInputService.ajax"){}
	}
	public class DepartCgTJLineBaseServiceProxy: Carpa.Net.PageServiceProxy
	{
		public DepartCgTJLineBaseServiceProxy():base("CarpaServer/CarpaServer.Account.DepartCgTJLineBaseService.ajax"){}
	}
	public class CashBankDetailBaseServiceProxy: Carpa.Net.PageServiceProxy
	{
		public CashBankDetailBaseServiceProxy():base("CarpaServer/CarpaServer.Account.CashBankDetailBaseService.ajax"){}
	}
}
