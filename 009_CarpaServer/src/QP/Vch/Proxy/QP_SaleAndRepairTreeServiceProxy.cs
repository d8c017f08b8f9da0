namespace CarpaServer.QP.Vch.Proxy
{
	/// <summary>
	/// 销售维修流程树服务代理类.
	/// </summary>
	public class QP_SaleAndRepairTreeServiceProxy : Carpa.Net.PageServiceProxy
	{
		/// <summary>
		/// 初始化 <see cref="QP_SaleAndRepairTreeServiceProxy"/> 类的新实例.
		/// </summary>
		public QP_SaleAndRepairTreeServiceProxy()
			: base("CarpaServer/CarpaServer.QP.Vch.QP_SaleAndRepairTreeService.ajax")
		{}
	}
}
