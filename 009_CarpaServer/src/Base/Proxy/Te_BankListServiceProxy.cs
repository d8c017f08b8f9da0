/*
 * Proxies the DoDeleted call of the Te_BankListService page service. The par hash is sent whole
 * under the key "par", and the int that Invoke<int> yields is delivered only to onSuccess, because
 * there is no returning overload.
 */
namespace CarpaServer.Base.Proxy
{
	/// <summary>
	/// 页面服务代理类
	/// <para>页面名称：CarpaServer.Base.Te_BankListServiceProxy</para>
	/// <para>创建日期：2014-04-01 08:43:16</para>
	/// </summary>
	public class Te_BankListServiceProxy : Carpa.Net.PageServiceProxy
	{
		/// <summary>
		/// 建立当前代理对象的实例
		/// </summary>
		public Te_BankListServiceProxy()
			: base("CarpaServer/CarpaServer.Base.Te_BankListService.ajax")
		{
		}

		#region 函数声明


		/// <summary>
		/// 页面服务方法代理:DoDeleted
		/// <para>对银行按钮删除的操作</para>
		/// </summary>
		/// <param name="par">对传值的判断</param>
		/// <param name="onSuccess">调用成功的回调</param>
		public void DoDeleted(Carpa.Collections.IHashObject par , Carpa.Net.WebServiceSucceedEventHandler<System.Int32> onSuccess)
		{
			string method = "DoDeleted";
			string[] keys = new string[] { "par" };
			object[] values = new object[] { par };

			#region 调用方法

			base.Invoke<int>(method, new Carpa.Collections.HashObject(keys, values), onSuccess, null);

			#endregion
		}
		#endregion
	}
}
