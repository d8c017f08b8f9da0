/*
 * Points the base page proxy at its .ajax address and adds two list queries that hand an IList to
 * onSuccess.
 */
using System.Collections;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.PH.Proxy
{
	public class BCTypePHWithRuleServiceProxy : PageServiceProxy
	{
		public BCTypePHWithRuleServiceProxy()
			: base("CarpaServer/CarpaServer.PH.BCTypePHWithRuleService.ajax")
		{
		}
		
		public void GetBillPtypeData(string vchlist, string branchid, string ktypeid, 
								int isorder, WebServiceSucceedEventHandler<IList> onSuccess)
		{
			// The four keys and the object array are in the same order, and isorder is sent as an
			// int.
			base.Invoke<IList>("GetBillPtypeData", new HashObject(new string[] { "vchlist", "branchid", "ktypeid", "isorder" }, new object[] { vchlist, branchid, ktypeid, isorder }), onSuccess, null);
		}
		
		public void GetDefaultInfoList(IList branchidList,bool isBranchGroup, WebServiceSucceedEventHandler<IList> onSuccess)
		{
			// Same pattern with a fully qualified HashObject; isBranchGroup is sent as a bool.
			base.Invoke<IList>("GetDefaultInfoList", new Carpa.Collections.HashObject(new string[] { "branchidList", "isBranchGroup" }, new object[] { branchidList, isBranchGroup }), onSuccess, null);
		}
	}
}
