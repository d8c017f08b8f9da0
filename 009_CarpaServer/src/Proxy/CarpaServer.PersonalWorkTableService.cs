/*
 * Exposes one asynchronous remote call, QueryPersonalWorkTable, on the service address passed to
 * PageServiceProxy, and delivers its result to the callback as an IList.
 */
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Proxy
{
	/// <summary>
	/// CarpaServer.PersonalWorkTableService远程代理类
	/// </summary>
	public class PersonalWorkTableServiceProxy : PageServiceProxy
	{
		/// <summary>
		/// 接口地址：CarpaServer/CarpaServer.PersonalWorkTableService.ajax
		/// </summary>
		public PersonalWorkTableServiceProxy() : base("CarpaServer/CarpaServer.PersonalWorkTableService.ajax")
		{
		}
		
		/// <summary>
		/// 方法：QueryPersonalWorkTable
		/// 调用方式：异步回调
		/// </summary>
		/// <param name="onSuccess">方法成功返回调用的处理程序</param>
		public void QueryPersonalWorkTable(WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
		{
			// No arguments are sent, so an empty HashObject is passed in their place.
			Invoke<System.Collections.IList>("QueryPersonalWorkTable", new HashObject(), onSuccess, null);
		}	}
}
