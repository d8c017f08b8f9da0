/*
 * Declares a client-side proxy bound to a fixed service path, adding no calls of its own.
 */
using System.Data.OleDb;
using Carpa;
using Carpa.Collections;
using Carpa.Net;
namespace CarpaServer.QP.Repair.Proxy {
	public class OutServiceCarQueryServiceProxy : PageServiceProxy {
		public OutServiceCarQueryServiceProxy() : base("CarpaServer/CarpaServer.QP.Repair.OutServiceCarQueryService.ajax") { }
	}
}
