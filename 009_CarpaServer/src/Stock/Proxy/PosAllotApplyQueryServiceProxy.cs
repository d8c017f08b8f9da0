/*
 * Client proxy for the PosAllotApplyQueryService ajax path, offering two state-changing calls on a
 * set of bills, each in callback and returning forms. ExecuteBillState sends bill ids and a target
 * state and yields a list; ExecuteBillOverStatus also sends a stop reason and yields an int. The
 * two forms of each call build identical requests.
 */
using Carpa;
using Carpa.Collections;
using Carpa.Net;
using System.Collections;

namespace CarpaServer.Stock.Proxy
{
	public class PosAllotApplyQueryServiceProxy : Carpa.Net.PageServiceProxy
	{
		public PosAllotApplyQueryServiceProxy() : base("CarpaServer/CarpaServer.Stock.PosAllotApplyQueryService.ajax")
		{
		}

		/// <summary>
		/// billids travels as a single string and billstate as an int; the list result goes to
		/// onSuccess.
		/// </summary>
		public void ExecuteBillState(string billids, int billstate, WebServiceSucceedEventHandler<IList> onSuccess)
		{
			Invoke<IList>("ExecuteBillState", new HashObject(new string[]{"billids", "billstate"}, new object[]{billids, billstate}), onSuccess);
		}

		/// <summary>
		/// Returning twin of the callback overload, giving the list back directly.
		/// </summary>
		public IList ExecuteBillState(string billids, int billstate)
		{
			return Invoke<IList>("ExecuteBillState", new HashObject(new string[]{"billids", "billstate"}, new object[]{billids, billstate}));
		}

		/// <summary>
		/// Sends billids, state and stopReason under keys matching their names; the int result is
		/// delivered to onSuccess.
		/// </summary>
		public void ExecuteBillOverStatus(string billids, int state, string stopReason, WebServiceSucceedEventHandler<int> onSuccess)
		{
			Invoke<int>("ExecuteBillOverStatus", new HashObject(new string[]{"billids", "state", "stopReason"}, new object[]{billids, state, stopReason}), onSuccess);
		}

		/// <summary>
		/// Same three-key request as the callback overload, returning the int to the caller.
		/// </summary>
		public int ExecuteBillOverStatus(string billids, int state, string stopReason)
		{
			return Invoke<int>("ExecuteBillOverStatus", new HashObject(new string[]{"billids", "state", "stopReason"}, new object[]{billids, state, stopReason}));
		}
	}
}
