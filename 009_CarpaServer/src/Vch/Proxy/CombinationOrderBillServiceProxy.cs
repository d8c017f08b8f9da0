namespace CarpaServer.Vch.Proxy
{
	/// <summary>
	/// 组合销售订单 (written after its caller, CombinationOrderBillAction, and its twin, the sale order's
	/// SaleOrderBillServiceProxy): the sale order's calls, sent to the combination order's page service.
	/// </summary>
	public class CombinationOrderBillServiceProxy : SaleOrderBillServiceProxy
	{
		public CombinationOrderBillServiceProxy()
			: base("CarpaServer/CarpaServer.Vch.CombinationOrderBillService.ajax")
		{
		}
	}
}
