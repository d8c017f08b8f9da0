/*
 * Client proxy bound in its constructor to the CustomChangeLogService ajax path; Save wraps the
 * caller's data under the key "data" and sends it with a success callback.
 */
namespace CarpaServer.Common.Proxy
{
	/// <summary>
	/// CustomChangeLogService 客户端代理。
	/// </summary>
	public class CustomChangeLogServiceProxy : global::Carpa.Net.PageServiceProxy
	{
	
		/// <summary>
		/// 初始化 <see cref="T:CustomChangeLogServiceProxy" /> 类的新实例。
		/// </summary>
		public CustomChangeLogServiceProxy() : base("CarpaServer/CarpaServer.Common.CustomChangeLogService.ajax")
		{
		}
		
		/// <summary>
		/// 保存数据。
		/// </summary>
		public void Save(global::Carpa.Collections.IHashObject data, global::Carpa.Net.WebServiceSucceedEventHandler onSuccess)
		{
			const string MTD__NAME = "Save";
			// No typed result is expected, so the non-generic Invoke and handler are used.
			Invoke(MTD__NAME, new global::Carpa.Collections.HashObject(new string[]{"data"}, new object[]{data}), onSuccess, null);
		}
	}
}
