/*
 * Wires a page service proxy to one endpoint path, and its operations are all inherited.
 */
using Carpa.Collections;

namespace CarpaServer.Belvovel.Proxy
{
	public class Belvovel_BillDownInputServiceProxy : Carpa.Net.PageServiceProxy
	{
		public Belvovel_BillDownInputServiceProxy():base("CarpaServer/CarpaServer.Belvovel.Belvovel_BillDownInputService.ajax") {}
	}
}
