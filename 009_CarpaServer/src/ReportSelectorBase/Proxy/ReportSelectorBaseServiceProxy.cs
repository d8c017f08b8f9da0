/*
 * Client for a report selector page service in which every remote call comes as a pair of
 * overloads with the same remote name. The callback overload returns void and hands the reply to
 * onSuccess. The other overload returns the reply as its own result. Both forms wrap the caller's
 * IHashObject under the single key "data", so the server receives it nested one level down, not as
 * top-level arguments. Replies are always typed as IHashObject. The proxy never inspects or copies
 * the payload.
 */
namespace CarpaServer.ReportSelectorBase.Proxy
{
	using Carpa.Collections;
	using Carpa.Net;
	
	public class ReportSelectorBaseServiceProxy : Carpa.Net.PageServiceProxy
	{
		public ReportSelectorBaseServiceProxy() : 
				base("CarpaServer/CarpaServer.ReportSelectorBase.ReportSelectorBaseService.ajax")
		{
		}
		
		/// <summary>
		/// Callback form: the null last argument to Invoke is passed the same way in every callback
		/// overload of this class. The caller's IHashObject is placed whole under "data".
		/// </summary>
		public void BaseInfo(Carpa.Collections.IHashObject data, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
		{
			this.Invoke<Carpa.Collections.IHashObject>("BaseInfo", new Carpa.Collections.HashObject(new string[] {"data"}, new object[] {data}), onSuccess, null);
		}
		
		/// <summary>
		/// Returning form of BaseInfo. The reply comes back as this method's result instead of
		/// through a callback, so the caller receives it only once Invoke has returned.
		/// </summary>
		public Carpa.Collections.IHashObject BaseInfo(Carpa.Collections.IHashObject data)
		{
			return this.Invoke<Carpa.Collections.IHashObject>("BaseInfo", new Carpa.Collections.HashObject(new string[] {"data"}, new object[] {data}));
		}
		
		/// <summary>
		/// The pairs from here on repeat the BaseInfo shape. To add a new call, write both
		/// overloads and keep the remote name string identical in each.
		/// </summary>
		public void GetCommissionBusinessType(Carpa.Collections.IHashObject data, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
		{
			this.Invoke<Carpa.Collections.IHashObject>("GetCommissionBusinessType", new Carpa.Collections.HashObject(new string[] {"data"}, new object[] {
										data}), onSuccess, null);
		}
		
		public Carpa.Collections.IHashObject GetCommissionBusinessType(Carpa.Collections.IHashObject data)
		{
			return this.Invoke<Carpa.Collections.IHashObject>("GetCommissionBusinessType", new Carpa.Collections.HashObject(new string[] {"data"}, new object[] {
										data}));
		}
		
		/// <summary>
		/// Only the remote name differs from the neighbouring commission calls, so a typo in this
		/// string would change which server method is reached.
		/// </summary>
		public void GetCommissionE(Carpa.Collections.IHashObject data, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
		{
			this.Invoke<Carpa.Collections.IHashObject>("GetCommissionE", new Carpa.Collections.HashObject(new string[] {"data"}, new object[] {data}), onSuccess, null);
		}
		
		public Carpa.Collections.IHashObject GetCommissionE(Carpa.Collections.IHashObject data)
		{
			return this.Invoke<Carpa.Collections.IHashObject>("GetCommissionE", new Carpa.Collections.HashObject(new string[] {"data"}, new object[] {data}));
		}
		
		public void GetCommissionBase(Carpa.Collections.IHashObject data, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
		{
			this.Invoke<Carpa.Collections.IHashObject>("GetCommissionBase", new Carpa.Collections.HashObject(new string[] {"data"}, new object[] {data}), onSuccess, 
					null);
		}
		
		public Carpa.Collections.IHashObject GetCommissionBase(Carpa.Collections.IHashObject data)
		{
			return this.Invoke<Carpa.Collections.IHashObject>("GetCommissionBase", new Carpa.Collections.HashObject(new string[] {"data"}, new object[] {data}));
		}
		
		/// <summary>
		/// Sale plan and sale plan time are separate remote names that take the same single data
		/// argument.
		/// </summary>
		public void GetSalePlan(Carpa.Collections.IHashObject data, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
		{
			this.Invoke<Carpa.Collections.IHashObject>("GetSalePlan", new Carpa.Collections.HashObject(new string[] {"data"}, new object[] {data}), onSuccess, 
					null);
		}
		
		public Carpa.Collections.IHashObject GetSalePlan(Carpa.Collections.IHashObject data)
		{
			return this.Invoke<Carpa.Collections.IHashObject>("GetSalePlan", new Carpa.Collections.HashObject(new string[] {"data"}, new object[] {data}));
		}
		
		public void GetSalePlanTime(Carpa.Collections.IHashObject data, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
		{
			this.Invoke<Carpa.Collections.IHashObject>("GetSalePlanTime", new Carpa.Collections.HashObject(new string[] {"data"}, new object[] {data}), onSuccess, 
					null);
		}
		
		public Carpa.Collections.IHashObject GetSalePlanTime(Carpa.Collections.IHashObject data)
		{
			return this.Invoke<Carpa.Collections.IHashObject>("GetSalePlanTime", new Carpa.Collections.HashObject(new string[] {"data"}, new object[] {data}));
		}
		
		/// <summary>
		/// Same single-key payload as the other calls; the reply is typed as IHashObject even for a
		/// query.
		/// </summary>
		public void QueryBusinessType(Carpa.Collections.IHashObject data, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
		{
			this.Invoke<Carpa.Collections.IHashObject>("QueryBusinessType", new Carpa.Collections.HashObject(new string[] {"data"}, new object[] {data}), onSuccess, 
					null);
		}
		
		public Carpa.Collections.IHashObject QueryBusinessType(Carpa.Collections.IHashObject data)
		{
			return this.Invoke<Carpa.Collections.IHashObject>("QueryBusinessType", new Carpa.Collections.HashObject(new string[] {"data"}, new object[] {data}));
		}
		
		/// <summary>
		/// The three beyond-year calls that follow differ only in the remote name; each still wraps
		/// its input under "data".
		/// </summary>
		public void GetBeyondYearScheme(Carpa.Collections.IHashObject data, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
		{
			this.Invoke<Carpa.Collections.IHashObject>("GetBeyondYearScheme", new Carpa.Collections.HashObject(new string[] {"data"}, new object[] {data}), onSuccess, 
					null);
		}
		
		public Carpa.Collections.IHashObject GetBeyondYearScheme(Carpa.Collections.IHashObject data)
		{
			return this.Invoke<Carpa.Collections.IHashObject>("GetBeyondYearScheme", new Carpa.Collections.HashObject(new string[] {"data"}, new object[] {data}));
		}
		
		public void GetBeyondYearCurrency(Carpa.Collections.IHashObject data, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
		{
			this.Invoke<Carpa.Collections.IHashObject>("GetBeyondYearCurrency", new Carpa.Collections.HashObject(new string[] {"data"}, new object[] {data}), onSuccess, 
					null);
		}
		
		public Carpa.Collections.IHashObject GetBeyondYearCurrency(Carpa.Collections.IHashObject data)
		{
			return this.Invoke<Carpa.Collections.IHashObject>("GetBeyondYearCurrency", new Carpa.Collections.HashObject(new string[] {"data"}, new object[] {data}));
		}
		
		/// <summary>
		/// Last pair in the class, built the same way as the others: callback overload first, then
		/// returning overload.
		/// </summary>
		public void GetBeyondYearBase(Carpa.Collections.IHashObject data, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
		{
			this.Invoke<Carpa.Collections.IHashObject>("GetBeyondYearBase", new Carpa.Collections.HashObject(new string[] {"data"}, new object[] {data}), onSuccess, 
					null);
		}
		
		public Carpa.Collections.IHashObject GetBeyondYearBase(Carpa.Collections.IHashObject data)
		{
			return this.Invoke<Carpa.Collections.IHashObject>("GetBeyondYearBase", new Carpa.Collections.HashObject(new string[] {"data"}, new object[] {data}));
		}
	}
}
