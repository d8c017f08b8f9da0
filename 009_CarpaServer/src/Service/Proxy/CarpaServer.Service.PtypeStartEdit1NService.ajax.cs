/*
 * Calls the remote PtypeStartEdit1NService. Each method turns its arguments into a HashObject
 * keyed by argument name, names the remote operation with a string and hands both to the inherited
 * Invoke. GetItemInfo, Add and NqtyRate exist only in callback form. ItemProduct and Account also
 * have blocking overloads that return the bool directly.
 */
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Service.Proxy
{
	public class PtypeStartEdit1NServiceProxy : PageServiceProxy
	{
		public PtypeStartEdit1NServiceProxy()  : base("CarpaServer/CarpaServer.Service.PtypeStartEdit1NService.ajax")
		{
		}

		public void GetItemInfo(string ptypeid, WebServiceSucceedEventHandler<IHashObject> onSuccess)
		{
			var method = "GetItemInfo";
			base.Invoke<IHashObject>(method, new HashObject(new []{"ptypeid"}, new object[]{ptypeid}), onSuccess, null);
		}
		public void Add(IHashObject bdata, decimal rate, WebServiceSucceedEventHandler<IHashObject> onSuccess)
		{
			// rate is a decimal, so it is boxed into the object array next to bdata; keys and
			// values are paired by position, so "bdata" and "rate" must stay in matching order.
			var method = "Add";
			base.Invoke<IHashObject>(method, new HashObject(new []{"bdata", "rate"}, new object[]{bdata, rate}), onSuccess, null);
		}
		public void ItemProduct(string ptypeid, WebServiceSucceedEventHandler<bool> onSuccess)
		{
			var method = "ItemProduct";
			base.Invoke<bool>(method, new HashObject(new []{"ptypeid"}, new object[]{ptypeid}), onSuccess, null);
		}
		/// <summary>
		/// Blocking form; it sends the same "ItemProduct" payload but returns the bool instead of
		/// calling onSuccess.
		/// </summary>
		public bool ItemProduct(string ptypeid)
		{
			var method = "ItemProduct";
			return base.Invoke<bool>(method, new HashObject(new []{"ptypeid"}, new object[]{ptypeid}));
		}
		public void Account(string ktypeid, WebServiceSucceedEventHandler<bool> onSuccess)
		{
			var method = "Account";
			base.Invoke<bool>(method, new HashObject(new []{"ktypeid"}, new object[]{ktypeid}), onSuccess, null);
		}
		/// <summary>
		/// Synchronous counterpart of Account; it is keyed by ktypeid, not ptypeid like the
		/// neighbouring methods.
		/// </summary>
		public bool Account(string ktypeid)
		{
			var method = "Account";
			return base.Invoke<bool>(method, new HashObject(new []{"ktypeid"}, new object[]{ktypeid}));
		}
		public void NqtyRate(string ptypeid, WebServiceSucceedEventHandler<decimal> onSuccess)
		{
			var method = "NqtyRate";
			// The reply is typed as decimal, so the callback receives a value type rather than a
			// list or hash object.
			base.Invoke<decimal>(method, new HashObject(new []{"ptypeid"}, new object[]{ptypeid}), onSuccess, null);
		}
	}
}
