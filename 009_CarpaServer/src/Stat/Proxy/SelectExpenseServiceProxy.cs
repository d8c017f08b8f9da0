/*
 * Binds PageServiceProxy to one fixed .ajax service address through its constructor and adds no
 * methods of its own.
 */
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Stat.Proxy {
	public class SelectExpenseServiceProxy : PageServiceProxy {
		public SelectExpenseServiceProxy() : base("CarpaServer/CarpaServer.Stat.SelectExpenseService.ajax") { }
	}
}
