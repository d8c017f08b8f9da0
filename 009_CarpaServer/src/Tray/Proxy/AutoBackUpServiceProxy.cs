/*
 * Client proxy for a remote plan service at one fixed ajax path, with callback and blocking forms
 * for most calls. Each call wraps its argument in a HashObject under a fixed key and names the
 * remote method by string; the string keeps its exact casing, so getPlan and NGetPlan are separate
 * remote names.
 */
namespace CarpaServer.Tray.Proxy
{
	using Carpa.Collections;
	using Carpa.Net;
	using System.Collections;
	
	public partial class AutoBackUpServiceProxy : PageServiceProxy
	{
		public AutoBackUpServiceProxy() : 
				base("CarpaServer/CarpaServer.Tray.AutoBackUpService.ajax")
		{
		}
		
		/// <summary>
		/// Sends no arguments and types the reply as the non-generic IList, whose items callers
		/// must cast.
		/// </summary>
		public void getPlan(WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
		{
			this.Invoke<System.Collections.IList>("getPlan", new HashObject(), onSuccess, null);
		}
		
		public System.Collections.IList getPlan()
		{
			return this.Invoke<System.Collections.IList>("getPlan", new HashObject());
		}
		
		/// <summary>
		/// delPlan sends a whole list under "pdata", while RemovePlan sends one map under "tdata"
		/// and NDelPlan a single jobid string.
		/// </summary>
		public void delPlan(System.Collections.IList pdata, WebServiceSucceedEventHandler<bool> onSuccess)
		{
			this.Invoke<bool>("delPlan", new HashObject(new string[] {
                            "pdata"}, new object[] {
                            pdata}), onSuccess, null);
		}
		
		public bool delPlan(System.Collections.IList pdata)
		{
			return this.Invoke<bool>("delPlan", new HashObject(new string[] {
                            "pdata"}, new object[] {
                            pdata}));
		}
		
		/// <summary>
		/// Sends tdata under "tdata" and expects a bool telling the outcome to onSuccess; the
		/// blocking overload returns that bool.
		/// </summary>
		public void RemovePlan(IHashObject tdata, WebServiceSucceedEventHandler<bool> onSuccess)
		{
			this.Invoke<bool>("RemovePlan", new HashObject(new string[] {
                            "tdata"}, new object[] {
                            tdata}), onSuccess, null);
		}
		
		public bool RemovePlan(IHashObject tdata)
		{
			return this.Invoke<bool>("RemovePlan", new HashObject(new string[] {
                            "tdata"}, new object[] {
                            tdata}));
		}
		
		/// <summary>
		/// Same empty-argument, IList-reply shape as getPlan, but under the remote name "NGetPlan".
		/// </summary>
		public void NGetPlan(WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
		{
			this.Invoke<System.Collections.IList>("NGetPlan", new HashObject(), onSuccess, null);
		}
		
		public System.Collections.IList NGetPlan()
		{
			return this.Invoke<System.Collections.IList>("NGetPlan", new HashObject());
		}
		
		/// <summary>
		/// Callback-only; no blocking overload is declared for this call.
		/// </summary>
		public void NDelPlan(string jobid, WebServiceSucceedEventHandler<bool> onSuccess)
		{
			this.Invoke<bool>("NDelPlan", new HashObject(new string[] {
                            "jobid"}, new object[] {
                            jobid}), onSuccess, null);
		}
	}
}
