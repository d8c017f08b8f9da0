namespace CarpaServer.QP.Pose.Proxy
{
	/// <summary>
	/// PosDepositPickUpBaseInputService 客户端代理。
	/// </summary>
	public class PosDepositPickUpBaseInputServiceProxy : global::Carpa.Net.PageServiceProxy
	{
	
		/// <summary>
		/// 初始化 <see cref="T:PosDepositPickUpBaseInputServiceProxy" /> 类的新实例。
		/// </summary>
		public PosDepositPickUpBaseInputServiceProxy() : base("CarpaServer/CarpaServer.QP.Pose.PosDepositPickUpBaseInputService.ajax")
		{
		}
	}
}
