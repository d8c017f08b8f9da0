/*
 * Proxy for the WdLoginService endpoint. Its one callback method asks for a string.
 */
namespace CarpaServer.WdShop.Proxy
{
	using Carpa;
	using Carpa.Collections;
	using Carpa.Net;
	
	using CarpaServer.WdShop;

	/// <summary>
	/// 网店登录
	/// </summary>
	public class WdLoginServiceProxy : PageServiceProxy
	{
		/// <summary>
		/// 网店登录
		/// </summary>
		public WdLoginServiceProxy() : base("CarpaServer/CarpaServer.WdShop.WdLoginService.ajax") {		
		}
				
		/// <summary>
		/// {@inheritDoc}
		/// </summary>
		public void loginUrl(WebServiceSucceedEventHandler<string> onSuccess) {
			// No arguments are needed, so an empty HashObject is sent, and the string reply
			// reaches onSuccess.
			this.Invoke<string>("loginUrl", new HashObject(), onSuccess, null);
		}
	}
}
