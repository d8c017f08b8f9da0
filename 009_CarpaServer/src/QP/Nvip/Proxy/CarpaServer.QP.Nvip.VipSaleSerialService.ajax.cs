/*
 * Declares a client-side proxy bound to a fixed service path, with no calls beyond those of
 * PageServiceProxy.
 */
using System.Data.OleDb;
using Carpa;
using Carpa.Collections;
using Carpa.Data;
using Carpa.Data.Binding;
using Carpa.Data.Schema;
using Carpa.IO;
using Carpa.Net;
namespace CarpaServer.QP.Nvip.Proxy {
	public class VipSaleSerialServiceProxy : PageServiceProxy {
		public VipSaleSerialServiceProxy() : base("CarpaServer/CarpaServer.QP.Nvip.VipSaleSerialService.ajax") { }
	}
}
