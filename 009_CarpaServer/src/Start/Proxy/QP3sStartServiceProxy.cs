using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Start.Proxy
{
	#region QP3sStartServiceProxy class implementation

	/// <summary>
	/// 用于调用CarpaServer端QP3sStartService中的所有服务。<br />
	/// </summary>
	public class QP3sStartServiceProxy : PageServiceProxy
	{
		/// <summary>
		/// 初始化<see cref="QP3sStartServiceProxy"/>类的新实例。
		/// </summary>
		public QP3sStartServiceProxy() : base("CarpaServer/CarpaServer.Start.QP3sStartService.ajax")
		{
		}
		
		/// <summary>
		/// 判断当前用户是否拥有指定权限。
		/// </summary>
		/// <param name="limName"><see cref="String"/>字符串。</param>
		/// <param name="onSuccess">调用成功后的回调函数</param>
		public void HasAuthority(string limName, WebServiceSucceedEventHandler<bool> onSuccess)
		{
			// The method name and the "limName" key travel as plain strings, so renaming this C#
			// parameter changes nothing sent to the server; only these strings decide what the
			// service receives.
			base.Invoke<bool>("HasAuthority", new HashObject(new string[] {"limName"}, limName), onSuccess);
		}
		
		
		/// <summary>
		/// 判断当前用户是否拥有指定权限。
		/// </summary>
		/// <param name="limName"><see cref="String"/>字符串。</param>
		/// <returns><see cref="bool"/></returns>
		public bool HasAuthority(string limName)
		{
			// Sends the same request as the callback overload but returns the answer.
			return base.Invoke<bool>("HasAuthority", new HashObject(new string[] {"limName"}, limName));
		}

		/// <summary>
		/// 向系统事件日志表添加事件。
		/// </summary>
		/// <param name="eventId">事件ID（也是系统事件描述表的主键）。</param>
		/// <param name="onSuccess">调用成功后的回调函数</param>
		public void AddEventLog(string eventId, WebServiceSucceedEventHandler onSuccess)
		{
			// This call returns no value, so the callback carries no result.
			base.Invoke("AddEventLog", new HashObject(new string[] {"eventId"}, eventId), onSuccess);
		}
	}

	#endregion
}
