/*
 * Calls the remote DelData operation with data under the key "data"; onSuccess takes an int
 * result, and the failure handler is null.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.QP.Base.Proxy
{
	public class InsuranceAutoServiceProxy : PageServiceProxy
	{
		public InsuranceAutoServiceProxy()
			: base("CarpaServer/CarpaServer.QP.Base.InsuranceAutoService.ajax")
		{
		}

		/// <summary>
		/// 删除保险过户单
		/// </summary>
		public void DelData(IHashObject data, WebServiceSucceedEventHandler<int> onSuccess)
		{
			base.Invoke<int>("DelData", new HashObject(new string[] { "data" }, new object[] { data }), onSuccess, (WebServiceFailedEventHandler)null);
		}
	}
}
