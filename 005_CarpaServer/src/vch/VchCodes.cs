using CarpaServer.Common;

namespace CarpaServer.Vch
{
	/// <summary>
	/// 单据表类型（与单据的 billtype 比较，即单据类型的代码）
	/// </summary>
	public enum TableType
	{
		Type_SSaleBill = BillType.SALE_VCHTYPE,//销售单
		Type_SBackSaleBill = BillType.SALEBACK_VCHTYPE,//销售退货单
		Type_CBackBuyBill = BillType.BUYBACK_VCHTYPE,//采购退货单
		Type_CostAdjust = BillType.CHANGE_PRICE_VCHTYPE,//成本调价单（客户端单据表 57）
		Type_QP_WeiXiuRuKu = BillType.WX_IN_VCHTYPE,//维修入库
		//No file numbers these codes: own codes after the highest stated bill type code (BillType's own codes end at 455)
		Type_YSaleBill = 456,
		Type_QP_YiJianTuiHuo = 457,
		Type_QP_XiuLiLingLiao = 458,
		Type_QP_NewRepairPQuote = 459,
	}

	/// <summary>
	/// 借欠序列号操作类型（Gp_SerialOperateForLend 的 @chrOperateType；其余单据为 0）
	/// </summary>
	public enum SerialOperateType
	{
		//No file numbers these codes: own codes after 0, the type that bills not listed keep
		BillBorrowIn = 1,
		BillBorrowOut = 2,
		BillLendOut = 3,
		BillLendIn = 4,
	}

	/// <summary>
	/// 成本核算法（SysData.Costing：0 移动加权平均法，1 先进先出法，2 后进先出法，3 手工指定）
	/// </summary>
	public enum CostingType
	{
		//No file numbers this code: an own code after the highest stated (3)
		ByGoodsByWarehouse = 4,
	}

	/// <summary>
	/// 成本核算法（SysData.Costing），销售单的成本信息查询所比较的
	/// </summary>
	public enum Costing
	{
		//No file numbers these codes: own codes after the highest stated (3, and CostingType's own 4)
		AVGPeriod = 5,
		LSPeriod = 6,
	}

	/// <summary>
	/// 单据类型代码（NewMoneyBill 等取 int 的单据类型）
	/// </summary>
	public static class BillTypeCode
	{
		public const int 付款单 = (int)BillType.PAYMENT_VCHTYPE;//付款单（66）
	}

	/// <summary>
	/// 接件单商品状态
	/// </summary>
	public enum WxState
	{
		待送供应商 = 3,//送修单过账时接件商品的状态（PassVchBatch_Helper 对送修单同样写 3）
	}
}
