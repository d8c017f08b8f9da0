/*
 * Calls three remote operations of the page service whose path is given to the base constructor.
 * Each operation comes in two forms: one takes a success handler and returns at once with no
 * value, and the other returns the result of the call. Every call packs its one argument into a
 * HashObject under a key spelled like the parameter.
 */
using System;
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.AC.Proxy
{
	public class F_B_ConditionServiceProxy : PageServiceProxy
	{
		/// <summary>
		/// Sets the service path that every Invoke below is sent to, so changing it moves all three
		/// operations to another service.
		/// </summary>
		public F_B_ConditionServiceProxy()
			: base("CarpaServer/CarpaServer.AC.F_B_ConditionService.ajax")
		{
		}
	
		public void GetFyearOrFperiod(IHashObject par, WebServiceSucceedEventHandler<IHashObject> onSuccess)
		{
			base.Invoke<IHashObject>("GetFyearOrFperiod", new HashObject(new String[] { "par" }, new Object[] { par }), onSuccess, null);
		}
	
		public IHashObject GetFyearOrFperiod(IHashObject par)
		{
			return base.Invoke<IHashObject>("GetFyearOrFperiod", new HashObject(new String[] { "par" }, new Object[] { par }));
		}
	
		public void GetIsSelfVerifyByStypeID(String stypeId, WebServiceSucceedEventHandler<int> onSuccess)
		{
			base.Invoke<int>("GetIsSelfVerifyByStypeID", new HashObject(new String[] { "stypeId" }, new Object[] { stypeId }), onSuccess, null);
		}
	
		public int GetIsSelfVerifyByStypeID(String stypeId)
		{
			return base.Invoke<int>("GetIsSelfVerifyByStypeID", new HashObject(new String[] { "stypeId" }, new Object[] { stypeId }));
		}
	
		public void IsBeyondData(String date, WebServiceSucceedEventHandler<Boolean> onSuccess)
		{
			base.Invoke<Boolean>("IsBeyondData", new HashObject(new String[] { "date" }, new Object[] { date }), onSuccess, null);
		}
	
		public Boolean IsBeyondData(String date)
		{
			return base.Invoke<Boolean>("IsBeyondData", new HashObject(new String[] { "date" }, new Object[] { date }));
		}
	}
}
