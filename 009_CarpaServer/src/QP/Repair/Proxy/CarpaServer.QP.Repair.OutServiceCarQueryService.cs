/*
 * Gives a page-service proxy bound to the OutServiceCarQueryService ajax path, with no remote
 * methods added.
 */
using Carpa.Data;
using Carpa.Services;

namespace CarpaServer.QP.Repair.Proxy{
	public class OutServiceCarQueryServiceProxy:Carpa.Net.PageServiceProxy{

		public  OutServiceCarQueryServiceProxy():base("CarpaServer/CarpaServer.QP.Repair.OutServiceCarQueryService.ajax"){}
	}
}
