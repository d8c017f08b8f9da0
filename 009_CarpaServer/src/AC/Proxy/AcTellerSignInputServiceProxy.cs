/*
 * Client-side proxy for one page service: each call packs its argument under a fixed key into a
 * HashObject and hands it, with the remote method name, to PageServiceProxy.Invoke against the
 * .ajax path given to the base constructor. GetFyearOrFperiod comes in two forms: one delivers the
 * IHashObject to a callback and the other returns it directly.
 */
namespace CarpaServer.AC.Proxy
{
	/// <summary>
	/// 页面服务代理类
	/// <para>页面名称：CarpaServer.AC.AcTellerSignInputServiceProxy</para>
	/// <para>创建日期：2014-02-16 16:35:20</para>
	/// </summary>
	public class AcTellerSignInputServiceProxy : Carpa.Net.PageServiceProxy
	{
		/// <summary>
		/// 建立当前代理对象的实例
		/// </summary>
		public AcTellerSignInputServiceProxy()
			: base("CarpaServer/CarpaServer.AC.AcTellerSignInputService.ajax")
		{
		}

		#region 函数声明


		/// <summary>
		/// 页面服务方法代理:GetFyearOrFperiod
		/// <para>获取会计年和会计月</para>
		/// </summary>
		/// <param name="par">参数：tableid，stypeid</param>
		/// <param name="onSuccess">调用成功的回调</param>
		public void GetFyearOrFperiod(Carpa.Collections.IHashObject par , Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
		{
			string method = "GetFyearOrFperiod";
			string[] keys = new string[] { "par" };
			object[] values = new object[] { par };

			#region 调用方法

			// Only onSuccess is supplied as a handler; the fourth argument to Invoke is passed as
			// null.
			base.Invoke<Carpa.Collections.IHashObject>(method, new Carpa.Collections.HashObject(keys, values), onSuccess, null);

			#endregion
		}
		/// <summary>
		/// 页面服务方法代理:GetFyearOrFperiod
		/// <para>获取会计年和会计月</para>
		/// </summary>
		/// <param name="par">参数：tableid，stypeid</param>
		public Carpa.Collections.IHashObject GetFyearOrFperiod(Carpa.Collections.IHashObject par)
		{
			string method = "GetFyearOrFperiod";
			string[] keys = new string[] { "par" };
			object[] values = new object[] { par };

			#region 调用方法

			// Sends the same request as the callback form, but the IHashObject comes back as the
			// return value instead of through a handler.
			return base.Invoke<Carpa.Collections.IHashObject>(method, new Carpa.Collections.HashObject(keys, values));

			#endregion
		}
		#endregion
	}
}
