/*
 * Calls the remote UserGroupEditService. Each method packs its arguments into a HashObject, keyed
 * by argument name, and passes it to the inherited Invoke together with a callback that receives
 * an int result.
 */
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Base.Proxy
{
	public class UserGroupEditServiceProxy : PageServiceProxy
	{
		public UserGroupEditServiceProxy()  : base("CarpaServer/CarpaServer.Base.UserGroupEditService.ajax")
		{
		}

		public void userSave(string name, string comment, System.Collections.IList list, WebServiceSucceedEventHandler<int> onSuccess)
		{
			var method = "userSave";
			// The key array and the value array are paired by position, so "name", "comment" and
			// "list" must stay in the same order in both.
			base.Invoke<int>(method, new HashObject(new []{"name", "comment", "list"}, new object[]{name, comment, list}), onSuccess, null);
		}
		public void modifyGroupDetail(string name, string comment, string id, System.Collections.IList list, System.Collections.IList listUNGrouped, WebServiceSucceedEventHandler<int> onSuccess)
		{
			var method = "modifyGroupDetail";
			// Both lists travel as one payload with three string fields; nothing here checks any
			// of them for null.
			base.Invoke<int>(method, new HashObject(new []{"name", "comment", "id", "list", "listUNGrouped"}, new object[]{name, comment, id, list, listUNGrouped}), onSuccess, null);
		}
	}
}
