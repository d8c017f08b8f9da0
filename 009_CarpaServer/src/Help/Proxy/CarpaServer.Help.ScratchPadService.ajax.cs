/*
 * Calls the remote ScratchPadService. Each operation comes in two forms: a callback overload that
 * passes null as the last Invoke argument, and a blocking overload that returns the result
 * directly. GetSpByUserId sends a user id and gets back an IList.
 */
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Help.Proxy
{
	public class ScratchPadServiceProxy : PageServiceProxy
	{
		public ScratchPadServiceProxy()  : base("CarpaServer/CarpaServer.Help.ScratchPadService.ajax")
		{
		}

		public void GetSpByUserId(string userId, WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
		{
			var method = "GetSpByUserId";
			base.Invoke<System.Collections.IList>(method, new HashObject(new []{"userId"}, new object[]{userId}), onSuccess, null);
		}
		/// <summary>
		/// Blocking form of the lookup above; it returns the IList straight from Invoke.
		/// </summary>
		public System.Collections.IList GetSpByUserId(string userId)
		{
			var method = "GetSpByUserId";
			return base.Invoke<System.Collections.IList>(method, new HashObject(new []{"userId"}, new object[]{userId}));
		}
		/// <summary>
		/// Sends the strSql string unchanged under the key "strSql"; the handler is untyped, so no
		/// result value comes back.
		/// </summary>
		public void ExecSpSql(string strSql, WebServiceSucceedEventHandler onSuccess)
		{
			var method = "ExecSpSql";
			base.Invoke(method, new HashObject(new []{"strSql"}, new object[]{strSql}), onSuccess, null);
		}
		/// <summary>
		/// Blocking form that waits for the call to finish and returns nothing.
		/// </summary>
		public void ExecSpSql(string strSql)
		{
			var method = "ExecSpSql";
			base.Invoke(method, new HashObject(new []{"strSql"}, new object[]{strSql}));
		}
	}
}
