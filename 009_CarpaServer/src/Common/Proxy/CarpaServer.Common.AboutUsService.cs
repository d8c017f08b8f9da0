/*
 * Proxy for the AboutUsService endpoint. None of its methods take arguments, so each one sends an
 * empty HashObject. Only doSaveExcel also has a form that returns its bool directly.
 */
namespace CarpaServer.Common.Proxy
{
	using Carpa;
	using Carpa.Collections;
	using Carpa.Net;
	
	using CarpaServer.Common;

	/// <summary>
	/// 关于我们（用于显示版本信息相关）
	/// </summary>
	public class AboutUsServiceProxy : PageServiceProxy
	{
		/// <summary>
		/// 关于我们（用于显示版本信息相关）
		/// </summary>
		public AboutUsServiceProxy() : base("CarpaServer/CarpaServer.Common.AboutUsService.ajax") {		
		}
				
		/// <summary>
		/// 获取快递API
		/// </summary>
		public void getKdnApi(WebServiceSucceedEventHandler<string> onSuccess) {
			// The reply is read as a string and handed to onSuccess.
			this.Invoke<string>("getKdnApi", new HashObject(), onSuccess, null);
		}
		
		/// <summary>
		/// 检查加密插件是否有效
		/// </summary>
		public void doValidPlugIsValid(WebServiceSucceedEventHandler onSuccess) {
			// This uses the non-generic Invoke, so the handler gets no value back.
			this.Invoke("doValidPlugIsValid", new HashObject(), onSuccess, null);
		}
		
		/// <summary>
		/// {@inheritDoc}
		/// </summary>
		public void doSaveExcel(WebServiceSucceedEventHandler<bool> onSuccess) {
			this.Invoke<bool>("doSaveExcel", new HashObject(), onSuccess, null);
		}
		
		/// <summary>
		/// {@inheritDoc}
		/// </summary>
		public bool doSaveExcel() {
			// Returns the same bool the callback form would deliver.
			return this.Invoke<bool>("doSaveExcel", new HashObject());
		}
	}
}
