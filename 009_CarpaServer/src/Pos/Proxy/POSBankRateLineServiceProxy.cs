/*
 * Sends start, stop and delete requests for a rate line to the POSBankRateLineService page
 * service. All three calls share one shape: the int rateid is boxed into the values array under
 * the key "rateid", and Invoke<bool> reports a bool result to onSuccess, with null as its fourth
 * argument. None of the calls has a returning overload, so results come only through callbacks.
 */
namespace CarpaServer.Pos.Proxy
{
	/// <summary>
	/// 页面服务代理类
	/// <para>页面名称：CarpaServer.Pos.POSBankRateLineServiceProxy</para>
	/// <para>创建日期：2014-02-09 19:26:06</para>
	/// </summary>
	public class POSBankRateLineServiceProxy : Carpa.Net.PageServiceProxy
	{
		/// <summary>
		/// 建立当前代理对象的实例
		/// </summary>
		public POSBankRateLineServiceProxy()
			: base("CarpaServer/CarpaServer.Pos.POSBankRateLineService.ajax")
		{
		}

		#region 函数声明


		/// <summary>
		/// 页面服务方法代理:DoStart
		/// <para>标记推广启用</para>
		/// </summary>
		/// <param name="rateid">The rateid.</param>
		/// <param name="onSuccess">调用成功的回调</param>
		public void DoStart(int rateid , Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess)
		{
			string method = "DoStart";
			string[] keys = new string[] { "rateid" };
			object[] values = new object[] { rateid };

			#region 调用方法

			base.Invoke<bool>(method, new Carpa.Collections.HashObject(keys, values), onSuccess, null);

			#endregion
		}
		/// <summary>
		/// 页面服务方法代理:DoStop
		/// <para>停止启用</para>
		/// </summary>
		/// <param name="rateid">The rateid.</param>
		/// <param name="onSuccess">调用成功的回调</param>
		public void DoStop(int rateid , Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess)
		{
			string method = "DoStop";
			// Same request as DoStart except for the method name string, so the name alone chooses
			// which remote method receives the rateid.
			string[] keys = new string[] { "rateid" };
			object[] values = new object[] { rateid };

			#region 调用方法

			base.Invoke<bool>(method, new Carpa.Collections.HashObject(keys, values), onSuccess, null);

			#endregion
		}
		/// <summary>
		/// 页面服务方法代理:DoDelete
		/// <para>删除</para>
		/// </summary>
		/// <param name="rateid">The rateid.</param>
		/// <param name="onSuccess">调用成功的回调</param>
		public void DoDelete(int rateid , Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess)
		{
			string method = "DoDelete";
			string[] keys = new string[] { "rateid" };
			object[] values = new object[] { rateid };

			#region 调用方法

			// For a rateid of 7, the HashObject holds rateid→7 and is sent under "DoDelete".
			base.Invoke<bool>(method, new Carpa.Collections.HashObject(keys, values), onSuccess, null);

			#endregion
		}
		#endregion
	}
}
