/*
 * Exposes four remote calls on the SubjectItemizedQueryService endpoint, and three of them come in
 * pairs. One form hands the result to onSuccess, and the other returns it from Invoke to the
 * caller. Each call passes the method name as a string and packs its arguments into a HashObject
 * keyed by the server-side parameter names.
 */
using Carpa.Collections;

namespace CarpaServer.Account.Proxy
{
	public class SubjectItemizedQueryServiceProxy : Carpa.Net.PageServiceProxy
	{
		public SubjectItemizedQueryServiceProxy() : base("CarpaServer/CarpaServer.Account.SubjectItemizedQueryService.ajax") {}

		public void GetFyearOrFperiod(IHashObject par, Carpa.Net.WebServiceSucceedEventHandler<IHashObject> onSuccess)
		{
			base.Invoke<IHashObject>("GetFyearOrFperiod",new Carpa.Collections.HashObject(new string[]{"par"}, new object[]{par}), onSuccess);
		}


		public IHashObject GetFyearOrFperiod(IHashObject par)
		{
			return base.Invoke<IHashObject>("GetFyearOrFperiod",new Carpa.Collections.HashObject(new string[]{"par"}, new object[]{par}));
		}


		public void IsSelfVerify(string stypeid, Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess)
		{
			base.Invoke<bool>("IsSelfVerify",new Carpa.Collections.HashObject(new string[]{"stypeid"}, new object[]{stypeid}), onSuccess);
		}


		public bool IsSelfVerify(string stypeid)
		{
			return base.Invoke<bool>("IsSelfVerify",new Carpa.Collections.HashObject(new string[]{"stypeid"}, new object[]{stypeid}));
		}


		/// <summary>
		/// The names array and the values array pair up by position, so "date" goes with date and
		/// "fyear" with fyear. Adding an argument means adding to both arrays at the same index.
		/// </summary>
		public void IsBeyondDate(string date, string fyear, Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess)
		{
			base.Invoke<bool>("IsBeyondDate",new Carpa.Collections.HashObject(new string[]{"date","fyear"}, new object[]{date,fyear}), onSuccess);
		}


		public bool IsBeyondDate(string date, string fyear)
		{
			return base.Invoke<bool>("IsBeyondDate",new Carpa.Collections.HashObject(new string[]{"date","fyear"}, new object[]{date,fyear}));
		}


		/// <summary>
		/// This call has no returning overload, so callers can only take its result through
		/// onSuccess.
		/// </summary>
		public void GetCurrentPeroidDate(string stypeid, Carpa.Net.WebServiceSucceedEventHandler<IHashObject> onSuccess)
		{
			base.Invoke<IHashObject>("GetCurrentPeroidDate",new Carpa.Collections.HashObject(new string[]{"stypeid"}, new object[]{stypeid}), onSuccess);
		}

	}
} 
