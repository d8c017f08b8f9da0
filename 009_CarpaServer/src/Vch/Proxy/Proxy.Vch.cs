/*
 * Client proxy for the ktypeForPriceSelector page service, offering GetGridSourceLike both with a
 * callback and as a plain return value.
 */
namespace CarpaServer.Vch.Proxy
{
	using System.Windows; 
	using System.Windows.Browser;
	using Carpa.Collections; 
 
	public class ktypeForPriceSelectorServiceProxy : Carpa.Net.PageServiceProxy
	{ 
		public ktypeForPriceSelectorServiceProxy() 
			: base("CarpaServer/CarpaServer.Vch.ktypeForPriceSelectorService.ajax") { } 
		/// <summary>
		/// Wraps paramobj in a one-entry HashObject under the key "paramobj" and passes the reply
		/// hash to onSuccess instead of returning it.
		/// </summary>
		public void GetGridSourceLike(IHashObject paramobj, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
		{
			this.Invoke<Carpa.Collections.IHashObject>("GetGridSourceLike", new HashObject(new string[]{"paramobj"}, new object[]{paramobj}), onSuccess, null); 
		}
		/// <summary>
		/// Sends the same request as the callback overload but gives the reply hash back as the
		/// return value.
		/// </summary>
		public Carpa.Collections.IHashObject GetGridSourceLike(IHashObject paramobj)
		{
			return this.Invoke<Carpa.Collections.IHashObject>("GetGridSourceLike", new HashObject(new string[]{"paramobj"}, new object[]{paramobj})); 
		} 
	} 
}
