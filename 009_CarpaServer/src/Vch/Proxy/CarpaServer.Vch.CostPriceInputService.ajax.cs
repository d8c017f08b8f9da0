/*
 * Price-check calls to the service at the constructor's path, each offered twice. The callback
 * form passes onSuccess and a null failure handler. The returning form yields Invoke's result
 * directly. Both forms of a pair build the same HashObject, so their key strings must be changed
 * together.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Vch.Proxy
{
	public class CostPriceInputServiceProxy : PageServiceProxy
	{
		public CostPriceInputServiceProxy()
			: base("CarpaServer/CarpaServer.Vch.CostPriceInputService.ajax")
		{
		}

		/// <summary>
		/// 验证商品是否有成本价
		/// </summary>
		public void HaveCostprice(string ptypeid, string stypeid, WebServiceSucceedEventHandler<IHashObject> onSuccess)
		{
			// Keys pair by position with values: "ptypeid" with ptypeid and "stypeid" with
			// stypeid.
			base.Invoke<IHashObject>("HaveCostprice", new HashObject(new string[] { "ptypeid", "stypeid" }, new object[] { ptypeid, stypeid }), onSuccess, (WebServiceFailedEventHandler)null);
		}

		public IHashObject HaveCostprice(string ptypeid, string stypeid)
		{
			return base.Invoke<IHashObject>("HaveCostprice", new HashObject(new string[] { "ptypeid", "stypeid" }, new object[] { ptypeid, stypeid }));
		}

		/// <summary>
		/// Sends ptypeid with ktypeid, not the stypeid that HaveCostprice sends, and yields a bool
		/// rather than a table.
		/// </summary>
		public void VipHaveCostprice(string ptypeid, string ktypeid, WebServiceSucceedEventHandler<bool> onSuccess)
		{
			base.Invoke<bool>("VipHaveCostprice", new HashObject(new string[] { "ptypeid", "ktypeid" }, new object[] { ptypeid, ktypeid }), onSuccess, (WebServiceFailedEventHandler)null);
		}

		public bool VipHaveCostprice(string ptypeid, string ktypeid)
		{
			return base.Invoke<bool>("VipHaveCostprice", new HashObject(new string[] { "ptypeid", "ktypeid" }, new object[] { ptypeid, ktypeid }));
		}

		/// <summary>
		/// Uses the same two keys as VipHaveCostprice but yields an IHashObject.
		/// </summary>
		public void GoodsHaveCostprice(string ptypeid, string ktypeid, WebServiceSucceedEventHandler<IHashObject> onSuccess)
		{
			base.Invoke<IHashObject>("GoodsHaveCostprice", new HashObject(new string[] { "ptypeid", "ktypeid" }, new object[] { ptypeid, ktypeid }), onSuccess, (WebServiceFailedEventHandler)null);
		}

		public IHashObject GoodsHaveCostprice(string ptypeid, string ktypeid)
		{
			return base.Invoke<IHashObject>("GoodsHaveCostprice", new HashObject(new string[] { "ptypeid", "ktypeid" }, new object[] { ptypeid, ktypeid }));
		}

		/// <summary>
		/// A single-key call on ptypeid whose result is a bool.
		/// </summary>
		public void IsServicePtype(string ptypeid, WebServiceSucceedEventHandler<bool> onSuccess)
		{
			base.Invoke<bool>("IsServicePtype", new HashObject(new string[] { "ptypeid" }, new object[] { ptypeid }), onSuccess, (WebServiceFailedEventHandler)null);
		}

		public bool IsServicePtype(string ptypeid)
		{
			return base.Invoke<bool>("IsServicePtype", new HashObject(new string[] { "ptypeid" }, new object[] { ptypeid }));
		}
	}
}
