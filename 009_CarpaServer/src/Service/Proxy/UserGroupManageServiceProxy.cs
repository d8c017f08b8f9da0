/*
 * Client proxy for the Service UserGroupManageService ajax endpoint. addUserGroup and delUserGroup
 * send the same two named arguments, ugidlist and userId, and differ only in the remote method
 * name string. Both report completion through untyped callbacks that receive no result.
 */
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Service.Proxy
{
	public class UserGroupManageServiceProxy : PageServiceProxy
	{
		public UserGroupManageServiceProxy() : base("CarpaServer/CarpaServer.Service.UserGroupManageService.ajax") { }

		public void addUserGroup(string ugidlist, string userId, Carpa.Net.WebServiceSucceedEventHandler onSuccess)
		{
			Invoke("addUserGroup",new Carpa.Collections.HashObject(new string[] { "ugidlist","userId" },new object[] { ugidlist,userId }),onSuccess,null);
		}

		public void delUserGroup(string ugidlist, string userId, Carpa.Net.WebServiceSucceedEventHandler onSuccess)
		{
			Invoke("delUserGroup",new Carpa.Collections.HashObject(new string[] { "ugidlist","userId" },new object[] { ugidlist,userId }),onSuccess,null);
		}
	} // End of class UserGroupManageServiceProxy
} // End of namespace CarpaServer.Service.Proxy
