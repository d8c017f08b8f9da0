/*
 * Binds a PageServiceProxy to the NewB_Js_CommissionDetailBaseService ajax endpoint and adds no
 * calls of its own.
 */
using System.Windows;
using Carpa.Net;
using Carpa.Collections;
namespace CarpaServer.Commission.Proxy
{
	public class NewB_Js_CommissionDetailBaseServiceProxy : Carpa.Net.PageServiceProxy
	{
		public NewB_Js_CommissionDetailBaseServiceProxy() : base("CarpaServer/CarpaServer.Commission.NewB_Js_CommissionDetailBaseService.ajax"){}
	}
}
