/*
 * Proxy for the BelvovelBuyService endpoint. Both methods use the non-generic Invoke, so onSuccess
 * is told of completion but receives no typed result.
 */
namespace CarpaServer.Belvovel.Proxy
{
	using System.Web.Services;
	using Carpa;
	using Carpa.Collections;
	using Carpa.Enum.Collections;
	using Carpa.Net;
	using Carpa.Util;
	using Galbenia.Web;
	
	using CarpaServer.Belvovel;

	/// <summary>
	/// 远程对接处理类（采购单）
	/// </summary>
	public class BelvovelBuyServiceProxy : PageServiceProxy
	{
		/// <summary>
		/// 远程对接处理类（采购单）
		/// </summary>
		public BelvovelBuyServiceProxy() : base("CarpaServer/CarpaServer.Belvovel.BelvovelBuyService.ajax") {		
		}
				
		/// <summary>
		/// {@inheritDoc}
		/// </summary>
		public void DownLoadBuy(WebServiceSucceedEventHandler onSuccess) {
			// No arguments are needed, so an empty HashObject is sent.
			this.Invoke("DownLoadBuy", new HashObject(), onSuccess, null);
		}
		
		/// <summary>
		/// {@inheritDoc}
		/// </summary>
		public void DownLoadBuyCondition(IHashObject data, WebServiceSucceedEventHandler onSuccess) {
			// The condition object is sent under the key "data".
			this.Invoke("DownLoadBuyCondition", new HashObject(new []{"data"}, new object[]{ data }), onSuccess, null);
		}
	}
}
