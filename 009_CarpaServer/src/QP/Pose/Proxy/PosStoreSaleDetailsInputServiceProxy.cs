namespace CarpaServer.QP.Pose.Proxy
{
	/// <summary>
	/// 页面服务代理类
	/// <para>页面名称：CarpaServer.QP.Pose.PosStoreSaleDetailsInputServiceProxy</para>
	/// <para>创建日期：2014-02-16 15:14:08</para>
	/// </summary>
	public class PosStoreSaleDetailsInputServiceProxy : Carpa.Net.PageServiceProxy
	{
		/// <summary>
		/// 建立当前代理对象的实例
		/// </summary>
		public PosStoreSaleDetailsInputServiceProxy()
			: base("CarpaServer/CarpaServer.QP.Pose.PosStoreSaleDetailsInputService.ajax")
		{
		}
	}
}
