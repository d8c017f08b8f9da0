namespace CarpaServer.QP.Nvip.Proxy
{
	/// <summary>
	/// 页面服务代理类
	/// <para>页面名称：CarpaServer.QP.Nvip.SelectVipCentToMoneyBillDraftServiceProxy</para>
	/// <para>创建日期：2014-03-26 11:50:08</para>
	/// </summary>
	public class SelectVipCentToMoneyBillDraftServiceProxy : Carpa.Net.PageServiceProxy
	{
		/// <summary>
		/// 建立当前代理对象的实例
		/// </summary>
		public SelectVipCentToMoneyBillDraftServiceProxy()
			: base("CarpaServer/CarpaServer.QP.Nvip.SelectVipCentToMoneyBillDraftService.ajax")
		{
		}
	}
}
