/*
 * Client proxy for AssetsMonthProcService: each method packs its arguments into a HashObject keyed
 * by parameter name and hands it, with the method name and a success callback, to Invoke.
 */
using System.Collections;
using Carpa;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.AC.Proxy
{
	/// <summary>
	/// AssetsMonthProcServiceProxy
	/// </summary>
	public class AssetsMonthProcServiceProxy : PageServiceProxy
	{
		public AssetsMonthProcServiceProxy() : base("CarpaServer/CarpaServer.AC.AssetsMonthProcService.ajax") { }
		
		
		// GetCurrentPeroidDate
		public void GetCurrentPeroidDate(string stypeid, WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
		{
			this.Invoke("GetCurrentPeroidDate", new Carpa.Collections.HashObject(new string[]{"stypeid"},new object[] {stypeid}), onSuccess);
		}
		
		// monthProc
		public void monthProc(Carpa.Collections.IHashObject data, WebServiceSucceedEventHandler<IList> onSuccess)
		{
			// The caller's hash object is nested whole under the single key data instead of being
			// spread into separate parameters.
			this.Invoke("monthProc", new Carpa.Collections.HashObject(new string[]{"data"},new object[] {data}), onSuccess);
		}
		
	}
}
