/*
 * Points a page service proxy at the STypeInnerARTotalPullIntoService ajax endpoint. Two calls
 * each send the same pair of strings, "stypeid" and "stypeids", in that order. CheckPullInto comes
 * in a handler form and a returning form and yields a string. PullInto is offered only in handler
 * form and yields a bool.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Service.Proxy
{
    public class STypeInnerARTotalPullIntoServiceProxy : PageServiceProxy
    {
        public STypeInnerARTotalPullIntoServiceProxy()
            : base("CarpaServer/CarpaServer.Service.STypeInnerARTotalPullIntoService.ajax") { }



		/// <summary>
		/// The two keys pair by index with the two values, so stypeid goes first and stypeids
		/// second.
		/// </summary>
		public void CheckPullInto(string stypeid, string stypeids, WebServiceSucceedEventHandler<string> onSuccess)
		{
			string methodName = "CheckPullInto";
			string[] keys = new string[] { "stypeid", "stypeids" };
			object[] values = new object[] { stypeid, stypeids };
			base.Invoke<string>(methodName, new HashObject(keys, values), onSuccess);
		}
		
		/// <summary>
		/// This form returns the string result from Invoke to the caller.
		/// </summary>
		public string CheckPullInto(string stypeid, string stypeids)
		{
			string methodName = "CheckPullInto";
			string[] keys = new string[] { "stypeid", "stypeids" };
			object[] values = new object[] { stypeid, stypeids };
			return base.Invoke<string>(methodName, new HashObject(keys, values));
		}


		/// <summary>
		/// PullInto sends the same two strings as CheckPullInto but expects a bool, which reaches
		/// the caller only through onSuccess.
		/// </summary>
		public void PullInto(string stypeid, string stypeids, WebServiceSucceedEventHandler<bool> onSuccess)
		{
			string methodName = "PullInto";
			string[] keys = new string[] { "stypeid", "stypeids" };
			object[] values = new object[] { stypeid, stypeids };
			base.Invoke<bool>(methodName, new HashObject(keys, values), onSuccess);
		}
    }
}
