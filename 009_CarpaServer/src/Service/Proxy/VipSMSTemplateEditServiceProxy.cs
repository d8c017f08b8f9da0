/*
 * Proxy for the VipSMSTemplateEditService address with one callback-only operation, doSave, which
 * sends a data object and returns an IHashObject to onSuccess.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Service.Proxy
{
	/// <summary>
	/// CarpaServer.Service.VipSMSTemplateEditServiceProxy
	/// </summary>
	public class VipSMSTemplateEditServiceProxy : PageServiceProxy
	{
		/// <summary>
		/// VipSMSTemplateEditServiceProxy类的构造函数
		/// </summary>
		public VipSMSTemplateEditServiceProxy() : base("CarpaServer/CarpaServer.Service.VipSMSTemplateEditService.ajax") { }
		///<summary>
		///类型：Method
		///异步方法doSave
		///</summary>
		public void doSave(IHashObject data, WebServiceSucceedEventHandler<IHashObject> onSuccess)
		{
			// There is no blocking overload, so the IHashObject can only be read inside the
			// callback.
			Invoke<IHashObject>("doSave", new HashObject(new string[]{"data" }, new object[]{data }), onSuccess);
		}
	}
}
