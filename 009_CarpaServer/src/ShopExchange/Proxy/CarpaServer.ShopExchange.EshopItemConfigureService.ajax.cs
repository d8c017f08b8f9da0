using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.ShopExchange.Proxy
{
	/// <summary>
	/// Proxy for online-shop item configuration.
	/// </summary>
	public class EshopItemConfigureServiceProxy : PageServiceProxy
	{
		public EshopItemConfigureServiceProxy()
			: base("CarpaServer/CarpaServer.ShopExchange.EshopItemConfigureService.ajax")
		{
		}

		/// <summary>
		/// 保存配置
		/// </summary>
		public void SaveItem(IHashObject data, WebServiceSucceedEventHandler<int> onSuccess)
		{
			// The int result is returned as given by the server, with no checking on the client
			// side.
			base.Invoke<int>("SaveItem", new HashObject(new string[] { "data" }, new object[] { data }), onSuccess, (WebServiceFailedEventHandler)null);
		}

		public void RequiredAtype(WebServiceSucceedEventHandler<bool> onSuccess)
		{
			// Takes no arguments, so an empty hash is sent.
			base.Invoke<bool>("RequiredAtype", new HashObject(), onSuccess, (WebServiceFailedEventHandler)null);
		}

		public bool RequiredAtype()
		{
			return base.Invoke<bool>("RequiredAtype", new HashObject());
		}

		/// <summary>
		/// 加载配置信息
		/// </summary>
		public void LoadInfo(string eshopid, WebServiceSucceedEventHandler<IHashObject> onSuccess)
		{
			// Configuration is loaded for one shop, keyed by the eshopid string.
			base.Invoke<IHashObject>("LoadInfo", new HashObject(new string[] { "eshopid" }, new object[] { eshopid }), onSuccess, (WebServiceFailedEventHandler)null);
		}

		/// <summary>
		/// Whether the posting configuration's record fails: kind "B" a trading partner (missing,
		/// stopped or a class), "A" an account (missing or a class).
		/// </summary>
		public bool CheckBasicData(string kind, string typeid)
		{
			return base.Invoke<bool>("CheckBasicData", new HashObject(new string[] { "kind", "typeid" }, new object[] { kind, typeid }));
		}

		/// <summary>
		/// Saves the shop's posting configuration (its partners and accounts).
		/// </summary>
		public void SaveDZTConfig(IHashObject data, WebServiceSucceedEventHandler onSuccess)
		{
			base.Invoke("SaveDZTConfig", new HashObject(new string[] { "data" }, new object[] { data }), onSuccess);
		}
	}
}
