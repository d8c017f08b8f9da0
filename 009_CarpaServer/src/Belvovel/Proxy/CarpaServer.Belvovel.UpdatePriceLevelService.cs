/*
 * Proxy for the UpdatePriceLevelService endpoint. It offers one operation in two forms: a callback
 * form and a form that returns the server's bool reply directly.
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
	/// 修改往来单位类别的价格级别
	/// </summary>
	public class UpdatePriceLevelServiceProxy : PageServiceProxy
	{
		/// <summary>
		/// 修改往来单位类别的价格级别
		/// </summary>
		public UpdatePriceLevelServiceProxy() : base("CarpaServer/CarpaServer.Belvovel.UpdatePriceLevelService.ajax") {		
		}
				
		/// <summary>
		/// {@inheritDoc}
		/// </summary>
		public void SetPriceLevel(IHashObject data, WebServiceSucceedEventHandler<bool> onSuccess) {
			// The argument is sent under "data", and the bool reply goes to onSuccess.
			this.Invoke<bool>("SetPriceLevel", new HashObject(new []{"data"}, new object[]{ data }), onSuccess, null);
		}
		
		/// <summary>
		/// {@inheritDoc}
		/// </summary>
		public bool SetPriceLevel(IHashObject data) {
			// Same method name and key as above. The bool is returned to the caller instead.
			return this.Invoke<bool>("SetPriceLevel", new HashObject(new []{"data"}, new object[]{ data }));
		}
	}
}
