/*
 * Binds the CommissionBusinessTypeSelectorService path to the base proxy and declares no
 * operations.
 */
using Carpa.Collections;
namespace CarpaServer.ReportSelectorBase.Proxy
{
	public class CommissionBusinessTypeSelectorServiceProxy : Carpa.Net.PageServiceProxy
	{
		public CommissionBusinessTypeSelectorServiceProxy() : base("CarpaServer/CarpaServer.ReportSelectorBase.CommissionBusinessTypeSelectorService.ajax")
		{
		}
	}
}
