/*
 * Client-side proxy for a remote page service. Each method packs its arguments into a HashObject
 * keyed by parameter name and passes it to Invoke with the remote method's name. Callback
 * overloads hand the result to onSuccess, while the one-argument GetExchange returns it directly.
 */
namespace CarpaServer.Service.Proxy
{
	using Carpa.Net;
	
	
	public class AccountingPeriodAssistServiceProxy : Carpa.Net.PageServiceProxy
	{
		
		/// <summary>
		/// All calls from this proxy go to this endpoint path.
		/// </summary>
		public AccountingPeriodAssistServiceProxy() : 
				base("CarpaServer/CarpaServer.Service.AccountingPeriodAssistService.ajax")
		{
		}
		
		public void GetExchange(int cId, WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
		{
			this.Invoke("GetExchange", new Carpa.Collections.HashObject(new string[] {
							"cId"}, new object[] {
							cId}), onSuccess, null);
		}
		
		public Carpa.Collections.IHashObject GetExchange(int cId)
		{
			// Returns the reply typed as IHashObject.
			return this.Invoke<Carpa.Collections.IHashObject>("GetExchange", new Carpa.Collections.HashObject(new string[] {
							"cId"}, new object[] {
							cId}));
		}
		
		public void Save(System.Collections.IList list, System.Collections.IList dynamicColum, WebServiceSucceedEventHandler<bool> onSuccess)
		{
			// The keys are paired by position with the values and should match the remote
			// parameter names, including "dynamicColum".
			this.Invoke("Save", new Carpa.Collections.HashObject(new string[] {
							"list",
							"dynamicColum"}, new object[] {
							list,
							dynamicColum}), onSuccess, null);
		}
		
		public void DeleteAll(Carpa.Collections.IHashObject o, WebServiceSucceedEventHandler<bool> onSuccess)
		{
			this.Invoke("DeleteAll", new Carpa.Collections.HashObject(new string[] {
							"o"}, new object[] {
							o}), onSuccess, null);
		}
	}
}
