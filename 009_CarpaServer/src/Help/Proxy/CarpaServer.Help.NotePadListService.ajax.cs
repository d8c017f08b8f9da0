/*
 * Client wrappers for the service at the constructor's path. Each method packs its arguments into
 * a HashObject whose key strings pair by position with the value array, then calls Invoke with the
 * remote method name. Callback forms pass onSuccess with a null failure handler and return
 * nothing. DelData, SaveScanTimes and GetScheduleList also have a second form that returns
 * Invoke's typed result to the caller. The class keeps no state beyond the base proxy.
 */
using System;
using System.Collections;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Help.Proxy
{
	public class NotePadListServiceProxy : PageServiceProxy
	{
		public NotePadListServiceProxy()
			: base("CarpaServer/CarpaServer.Help.NotePadListService.ajax")
		{
		}

		#region 删除数据

		/// <summary>
		/// 删除数据
		/// </summary>
		public void DelData(IHashObject data, WebServiceSucceedEventHandler<int> onSuccess)
		{
			// The cast gives the null failure handler a definite type, so the compiler can pick
			// the right Invoke overload.
			base.Invoke<int>("DelData", new HashObject(new string[] { "data" }, new object[] { data }), onSuccess, (WebServiceFailedEventHandler)null);
		}

		/// <summary>
		/// Same remote call and key as the callback DelData, but the int comes back from Invoke to
		/// the caller instead of going to onSuccess.
		/// </summary>
		public int DelData(IHashObject data)
		{
			return base.Invoke<int>("DelData", new HashObject(new string[] { "data" }, new object[] { data }));
		}
		#endregion

		/// <summary>
		/// The DateTime is sent unchanged under the key "date", and the callback receives an IList.
		/// </summary>
		public void GetNotes(DateTime date, WebServiceSucceedEventHandler<IList> onSuccess)
		{
			base.Invoke<IList>("GetNotes", new HashObject(new string[] { "date" }, new object[] { date }), onSuccess, (WebServiceFailedEventHandler)null);
		}

		#region 保存 点击计数
		/// <summary>
		/// 保存 点击计数
		/// </summary>
		public void SaveScanTimes(string id, WebServiceSucceedEventHandler<int> onSuccess)
		{
			base.Invoke<int>("SaveScanTimes", new HashObject(new string[] { "id" }, new object[] { id }), onSuccess, (WebServiceFailedEventHandler)null);
		}

		/// <summary>
		/// Sends the id string as given under the key "id"; this form yields the int directly.
		/// </summary>
		public int SaveScanTimes(string id)
		{
			return base.Invoke<int>("SaveScanTimes", new HashObject(new string[] { "id" }, new object[] { id }));
		}
		#endregion

		#region 读取全部某个时间段内的记录（用于WEEK/MONTH视图方式下）

		/// <summary>
		/// 读取全部某个时间段内的记录（用于WEEK/MONTH视图方式下）
		/// </summary>
		/// <param name="beginDateTime">起始日期</param>
		/// <param name="endDateTime">终了日期</param>
		public void GetScheduleList(DateTime beginDateTime, DateTime endDateTime, WebServiceSucceedEventHandler<IHashObject> onSuccess)
		{
			// Both bounds go in one table and pair by position: "beginDateTime" with
			// beginDateTime, "endDateTime" with endDateTime. Reordering one array without the
			// other would swap the range.
			base.Invoke<IHashObject>("GetScheduleList", new HashObject(new string[] { "beginDateTime", "endDateTime" }, new object[] { beginDateTime, endDateTime }), onSuccess, (WebServiceFailedEventHandler)null);
		}

		public IHashObject GetScheduleList(DateTime beginDateTime, DateTime endDateTime)
		{
			return base.Invoke<IHashObject>("GetScheduleList", new HashObject(new string[] { "beginDateTime", "endDateTime" }, new object[] { beginDateTime, endDateTime }));
		}
		#endregion

		#region 增加备忘文本
		/// <summary>
		/// 增加备忘文本
		/// </summary>
		public void AddKey(IHashObject data, WebServiceSucceedEventHandler<int> onSuccess)
		{
			base.Invoke<int>("AddKey", new HashObject(new string[] { "data" }, new object[] { data }), onSuccess, (WebServiceFailedEventHandler)null);
		}
		#endregion

		#region 删除备忘录
		/// <summary>
		/// 删除备忘录
		/// </summary>
		public void DeleteKey(IHashObject data, WebServiceSucceedEventHandler<int> onSuccess)
		{
			base.Invoke<int>("DeleteKey", new HashObject(new string[] { "data" }, new object[] { data }), onSuccess, (WebServiceFailedEventHandler)null);
		}
		#endregion

		#region 根据id获取备忘内容
		/// <summary>
		/// 根据id获取备忘内容
		/// </summary>
		public void GetNotePad(string id, WebServiceSucceedEventHandler<IHashObject> onSuccess)
		{
			base.Invoke<IHashObject>("GetNotePad", new HashObject(new string[] { "id" }, new object[] { id }), onSuccess, (WebServiceFailedEventHandler)null);
		}
		#endregion
	}
}
