/*
 * Proxy that only binds the consumption summary detail service path and adds no methods.
 */
using Carpa.Collections;

namespace CarpaServer.Nvip.Proxy {
	/// <summary>
	/// 会员消费汇总表(从表数据) VipConsumptionSummaryDetailService WEB服务代理
	/// </summary>
	public class VipConsumptionSummaryDetailServiceProxy : Carpa.Net.PageServiceProxy {
		
		public VipConsumptionSummaryDetailServiceProxy() : base("CarpaServer/CarpaServer.Nvip.VipConsumptionSummaryDetailService.ajax") {
		}
	}
}
