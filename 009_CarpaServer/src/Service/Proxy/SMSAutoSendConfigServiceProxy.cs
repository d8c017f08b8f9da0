/*
 * Client proxy for the SMSAutoSendConfigService ajax path, sending a list of settings in one call.
 */
namespace CarpaServer.Service.Proxy
{
	/// <summary>
	/// SMSAutoSendConfigService 客户端代理。
	/// </summary>
	public class SMSAutoSendConfigServiceProxy : global::Carpa.Net.PageServiceProxy
	{
	
		/// <summary>
		/// 初始化 <see cref="T:SMSAutoSendConfigServiceProxy" /> 类的新实例。
		/// </summary>
		public SMSAutoSendConfigServiceProxy() : base("CarpaServer/CarpaServer.Service.SMSAutoSendConfigService.ajax")
		{
		}
		public void SaveAutoSMSConfig(global::System.Collections.IList list, global::Carpa.Net.WebServiceSucceedEventHandler<string> onSuccess)
		{
			const string MTD__NAME = "SaveAutoSMSConfig";
			// The whole list goes under the key "list"; the server's string reply is handed to
			// onSuccess.
			Invoke<string>(MTD__NAME, new global::Carpa.Collections.HashObject(new string[]{"list"}, new object[]{list}), onSuccess, null);
		}
	}
}
