/*
 * Gives a page-service proxy bound to the QP_SaleAndRepairInputService ajax path, with no remote
 * methods added.
 */
using Carpa.Data;
using Carpa.Services;

namespace CarpaServer.QP.Vch.Proxy{
	public class QP_SaleAndRepairInputServiceProxy:Carpa.Net.PageServiceProxy{

		public  QP_SaleAndRepairInputServiceProxy():base("CarpaServer/CarpaServer.QP.Vch.QP_SaleAndRepairInputService.ajax"){}
	}
}
