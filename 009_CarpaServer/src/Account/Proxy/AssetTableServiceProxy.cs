/*
 * Client proxy bound to the AssetTableService .ajax path; its one call, GetBranchIniOver, sends
 * branchid and hands the bool result to onSuccess, with no direct-return form.
 */
using Carpa;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Account.Proxy
{
	public class AssetTableServiceProxy : PageServiceProxy
	{
		public AssetTableServiceProxy() : base( "CarpaServer/CarpaServer.Account.AssetTableService.ajax")
        {}
	    public void GetBranchIniOver(string branchid, WebServiceSucceedEventHandler<bool> onSuccess)
	    {
	        base.Invoke( "GetBranchIniOver", new HashObject( "branchid" ,  branchid ) , onSuccess, null);
	    }
	
	
	}
}
