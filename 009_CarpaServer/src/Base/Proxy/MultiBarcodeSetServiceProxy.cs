/*
 * Sends barcode lists to the MultiBarcodeSetService page service, both for saving and for a
 * duplicate check. Each call wraps its IList under the key "list" in a HashObject and uses the
 * non-generic base Invoke, so neither overload hands a typed value back. The callback form only
 * signals success through a plain WebServiceSucceedEventHandler, and the direct form returns void.
 */
namespace CarpaServer.Base.Proxy
{
	/// <summary>
	/// 页面服务代理类
	/// <para>页面名称：CarpaServer.Base.MultiBarcodeSetServiceProxy</para>
	/// <para>创建日期：2014-02-25 19:12:40</para>
	/// </summary>
	public class MultiBarcodeSetServiceProxy : Carpa.Net.PageServiceProxy
	{
		/// <summary>
		/// 建立当前代理对象的实例
		/// </summary>
		public MultiBarcodeSetServiceProxy()
			: base("CarpaServer/CarpaServer.Base.MultiBarcodeSetService.ajax")
		{
		}

		#region 函数声明


		/// <summary>
		/// 页面服务方法代理:SaveMultiBarCodeInfo
		/// <para></para>
		/// </summary>
		/// <param name="list">The list.</param>
		/// <param name="onSuccess">调用成功的回调</param>
		public void SaveMultiBarCodeInfo(System.Collections.IList list , Carpa.Net.WebServiceSucceedEventHandler onSuccess)
		{
			string method = "SaveMultiBarCodeInfo";
			string[] keys = new string[] { "list" };
			// The whole list is one value under "list". Its items are not inspected or counted
			// here, so an empty list is sent as it is.
			object[] values = new object[] { list };

			#region 调用方法

			base.Invoke(method, new Carpa.Collections.HashObject(keys, values), onSuccess, null);

			#endregion
		}
		/// <summary>
		/// 页面服务方法代理:SaveMultiBarCodeInfo
		/// <para></para>
		/// </summary>
		/// <param name="list">The list.</param>
		public void SaveMultiBarCodeInfo(System.Collections.IList list)
		{
			string method = "SaveMultiBarCodeInfo";
			string[] keys = new string[] { "list" };
			object[] values = new object[] { list };

			#region 调用方法

			base.Invoke(method, new Carpa.Collections.HashObject(keys, values));

			#endregion
		}

		/// <summary>
		/// 页面服务方法代理:CheckBarcodeReduplicate
		/// <para></para>
		/// </summary>
		/// <param name="list">可能重复的条形码记录</param>
		/// <param name="onSuccess">调用成功的回调</param>
		public void CheckBarcodeReduplicate(System.Collections.IList list , Carpa.Net.WebServiceSucceedEventHandler onSuccess)
		{
			string method = "CheckBarcodeReduplicate";
			string[] keys = new string[] { "list" };
			object[] values = new object[] { list };

			#region 调用方法

			// Callback form of the duplicate check. onSuccess takes no typed result, because the
			// non-generic Invoke is used.
			base.Invoke(method, new Carpa.Collections.HashObject(keys, values), onSuccess, null);

			#endregion
		}
		/// <summary>
		/// 页面服务方法代理:CheckBarcodeReduplicate
		/// <para></para>
		/// </summary>
		/// <param name="list">可能重复的条形码记录</param>
		public void CheckBarcodeReduplicate(System.Collections.IList list)
		{
			string method = "CheckBarcodeReduplicate";
			string[] keys = new string[] { "list" };
			object[] values = new object[] { list };

			#region 调用方法

			// Direct form of the duplicate check. It returns nothing, so no outcome can reach the
			// caller as a value from this method.
			base.Invoke(method, new Carpa.Collections.HashObject(keys, values));

			#endregion
		}
		#endregion
	}
}
