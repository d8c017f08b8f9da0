/*
 * Client-side proxy for the schedule service. It has two asynchronous calls that each send one map
 * and get a map back. Neither call has a blocking overload, so results arrive only through
 * onSuccess.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Crm.Proxy
{
	public class ScheduleServiceProxy : Carpa.Net.PageServiceProxy
	{
		public ScheduleServiceProxy() : base("CarpaServer/CarpaServer.Crm.ScheduleService.ajax")
		{
		}
		public void AddSchedule(Carpa.Collections.IHashObject data, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess) {
		// The input map is sent under the key "data". The returned map is passed to onSuccess,
		// with null as the last argument.
		base.Invoke<Carpa.Collections.IHashObject>("AddSchedule", new Carpa.Collections.HashObject(new string[] {"data"},new object[] {data}), onSuccess, null);}
		public void ModifySchedule(Carpa.Collections.IHashObject data, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess) {
		// Uses the same wrapping and key as AddSchedule; only the remote method name differs.
		base.Invoke<Carpa.Collections.IHashObject>("ModifySchedule", new Carpa.Collections.HashObject(new string[] {"data"},new object[] {data}), onSuccess, null);}
	}
}
