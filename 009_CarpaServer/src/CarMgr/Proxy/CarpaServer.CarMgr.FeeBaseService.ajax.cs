/*
 * Calls the remote Delete operation, sending obj under the key "obj" and passing onSuccess, which
 * takes a bool result; no failure handler is supplied.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.CarMgr.Proxy
{
	public class FeeBaseServiceProxy : PageServiceProxy
	{
		public FeeBaseServiceProxy()
			: base("CarpaServer/CarpaServer.CarMgr.FeeBaseService.ajax")
		{
		}

		/// <summary>
		/// 删除费用配置信息
		/// </summary>
		public void Delete(IHashObject obj, WebServiceSucceedEventHandler<bool> onSuccess)
		{
			base.Invoke<bool>("Delete", new HashObject(new string[] { "obj" }, new object[] { obj }), onSuccess, (WebServiceFailedEventHandler)null);
		}
	}
}
