/*
 * Client proxy for the MultiFixedBarcodePrintService ajax path, with one call that asks the server
 * for a settings object and hands the IHashObject reply to the caller's callback.
 */
namespace CarpaServer.Common.Proxy
{
	/// <summary>
	/// MultiFixedBarcodePrintService 客户端代理。
	/// </summary>
	public class MultiFixedBarcodePrintServiceProxy : global::Carpa.Net.PageServiceProxy
	{
	
		/// <summary>
		/// 初始化 <see cref="T:MultiFixedBarcodePrintServiceProxy" /> 类的新实例。
		/// </summary>
		public MultiFixedBarcodePrintServiceProxy() : base("CarpaServer/CarpaServer.Common.MultiFixedBarcodePrintService.ajax")
		{
		}
		
		/// <summary>
		/// 获取输入型单据设置。
		/// </summary>
		public void GetInputSetting(global::Carpa.Net.WebServiceSucceedEventHandler<global::Carpa.Collections.IHashObject> onSuccess)
		{
			const string MTD__NAME = "GetInputSetting";
			// The call needs no arguments, so an empty HashObject is sent.
			Invoke<global::Carpa.Collections.IHashObject>(MTD__NAME, new global::Carpa.Collections.HashObject(), onSuccess, null);
		}
	}
}
