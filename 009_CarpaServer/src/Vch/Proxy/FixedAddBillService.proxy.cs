/*
 * Proxy that derives from MoneyBillServiceProxy rather than PageServiceProxy and passes its own
 * service path to that base constructor.
 */
using System.Windows;
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Vch.Proxy
{
	public class FixedAddBillServiceProxy : MoneyBillServiceProxy
	{
		public FixedAddBillServiceProxy() : base("CarpaServer/CarpaServer.Vch.FixedAddBillService.ajax") { }
    
    }
}
