/*
 * Client proxy for the ScheduleQueryService ajax path: a delete by integer id that reports a bool
 * through its callback, and a date-range schedule query offered as both a callback overload and a
 * blocking overload that returns the result.
 */
namespace CarpaServer.PersonalHomePage.Proxy
{
	/// <summary>
	/// ScheduleQueryService 客户端代理。
	/// </summary>
	public class ScheduleQueryServiceProxy : global::Carpa.Net.PageServiceProxy
	{
	
		/// <summary>
		/// 初始化 <see cref="T:ScheduleQueryServiceProxy" /> 类的新实例。
		/// </summary>
		public ScheduleQueryServiceProxy() : base("CarpaServer/CarpaServer.PersonalHomePage.ScheduleQueryService.ajax")
		{
		}
		
		/// <summary>
		/// 删除指定的行记录。
		/// </summary>
		public void Delete(int id, global::Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess)
		{
			const string MTD__NAME = "Delete";
			// The int id is boxed into the object array under key "id"; the server's bool reply
			// goes to onSuccess.
			Invoke<bool>(MTD__NAME, new global::Carpa.Collections.HashObject(new string[]{"id"}, new object[]{id}), onSuccess, null);
		}
		
		/// <summary>
		/// 获取日期范围内的日历日程。
		/// </summary>
		public void GetScheduleList(global::System.DateTime beginDateTime, global::System.DateTime endDateTime, global::Carpa.Net.WebServiceSucceedEventHandler<global::Carpa.Collections.IHashObject> onSuccess)
		{
			const string MTD__NAME = "GetScheduleList";
			// Both DateTime bounds are sent unchanged under their own keys; this code does not
			// check that begin comes before end.
			Invoke<global::Carpa.Collections.IHashObject>(MTD__NAME, new global::Carpa.Collections.HashObject(new string[]{"beginDateTime","endDateTime"}, new object[]{beginDateTime,endDateTime}), onSuccess, null);
		}
		
		/// <summary>
		/// 获取日期范围内的日历日程。
		/// </summary>
		/// <exception cref="T:ServiceException">发生服务异常。</exception>
		public global::Carpa.Collections.IHashObject GetScheduleList(global::System.DateTime beginDateTime, global::System.DateTime endDateTime)
		{
			const string MTD__NAME = "GetScheduleList";
			// Blocking twin of the call above, returning the IHashObject reply.
			return Invoke<global::Carpa.Collections.IHashObject>(MTD__NAME, new global::Carpa.Collections.HashObject(new string[]{"beginDateTime","endDateTime"}, new object[]{beginDateTime,endDateTime}));
		}
	}
}
