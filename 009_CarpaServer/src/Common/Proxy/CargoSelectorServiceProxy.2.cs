/*
 * Proxy that binds the cargo selector page to the CargoSelectorService ajax endpoint, with one
 * asynchronous lookup.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Common.Proxy
{
	/// <summary>
	/// CargoSelectorServiceProxy 商品选择器专用代理
	/// </summary>
	public class CargoSelectorServiceProxy : PageServiceProxy
	{
		/// <summary>
		/// 要使用的ajax文件
		/// </summary>
		public CargoSelectorServiceProxy() :
			base("CarpaServer/CarpaServer.Common.CargoSelectorService.ajax")
		{
		}
		
		#region GetSNameKnameByID(通过产品ID获得产品名称和仓库名称)
		/// <summary>
		/// GetSNameKnameByID(通过产品ID获得产品名称和仓库名称)(异步调用)
		/// </summary>
		/// <param name="ktypeid">仓库ID</param>
		/// <param name="onSuccess">调用完成后的回调函数</param>
		public void GetSNameKnameByID(string ktypeid, WebServiceSucceedEventHandler<IHashObject> onSuccess)
		{
			// Only the warehouse id is sent, under the key "ktypeid", and the reply comes back to
			// onSuccess as an IHashObject.
			Invoke<IHashObject>("GetSNameKnameByID",
				new HashObject(new string[] { "ktypeid" }, ktypeid),
				onSuccess);
		}
		#endregion
		
	}
}
