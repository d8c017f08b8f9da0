/*
 * Proxy for the ScheduleManagementService endpoint. Delete and GetServerDate are callback-only.
 * GetScheduleList has both a callback form and a form that returns its IHashObject directly.
 */
namespace CarpaServer.Crm.Proxy
{
	using System;
	using Carpa;
	using Carpa.Collections;
	using Carpa.Net;
	
	using CarpaServer.Crm;

	/// <summary>
	/// 日程安排管理
	/// </summary>
	public class ScheduleManagementServiceProxy : PageServiceProxy
	{
		/// <summary>
		/// 日程安排管理
		/// </summary>
		public ScheduleManagementServiceProxy() : base("CarpaServer/CarpaServer.Crm.ScheduleManagementService.ajax") {		
		}
				
		/// <summary>
		/// {@inheritDoc}
		/// </summary>
		public void Delete(int id, WebServiceSucceedEventHandler<bool> onSuccess) {
			// The int id is boxed into the object array and sent under "id".
			this.Invoke<bool>("Delete", new HashObject(new []{"id"}, new object[]{ id }), onSuccess, null);
		}
		
		/// <summary>
		/// 服务器上日期
		/// </summary>
		public void GetServerDate(WebServiceSucceedEventHandler<DateTime> onSuccess) {
			// No arguments are needed, so an empty HashObject is sent, and the reply is read as a
			// DateTime.
			this.Invoke<DateTime>("GetServerDate", new HashObject(), onSuccess, null);
		}
		
		/// <summary>
		/// {@inheritDoc}
		/// </summary>
		public void GetScheduleList(DateTime beginDateTime, DateTime endDateTime, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
			// Both DateTime values are sent, keyed "beginDateTime" and "endDateTime" in the same
			// order as the values.
			this.Invoke<IHashObject>("GetScheduleList", new HashObject(new []{"beginDateTime", "endDateTime"}, new object[]{ beginDateTime, endDateTime }), onSuccess, null);
		}
		
		/// <summary>
		/// {@inheritDoc}
		/// </summary>
		public IHashObject GetScheduleList(DateTime beginDateTime, DateTime endDateTime) {
			// Same keys and order as the callback form. The IHashObject comes back to the caller.
			return this.Invoke<IHashObject>("GetScheduleList", new HashObject(new []{"beginDateTime", "endDateTime"}, new object[]{ beginDateTime, endDateTime }));
		}
	}
}
