/*
 * Client proxy bound to one service path that declares no calls beyond its constructor.
 */
using System.Windows;
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Vch.Proxy
{
	public class EditAllDiscountValueServiceProxy : PageServiceProxy
	{
		public EditAllDiscountValueServiceProxy() : base("CarpaServer/CarpaServer.Vch.EditAllDiscountValueService.ajax") { }
    
    }
}
