/*
 * Proxy for an SMS template page service: one callback-only save call returning a string, and a
 * template lookup offered in both callback and returning forms.
 */
namespace CarpaServer.Service.Proxy
{
	using Carpa.Collections;
	using Carpa.Net;
	
	public class SearchSmsTemplateServiceProxy : Carpa.Net.PageServiceProxy
	{
		public SearchSmsTemplateServiceProxy() : 
				base("CarpaServer/CarpaServer.Service.SearchSmsTemplateService.ajax")
		{
		}
		
		/// <summary>
		/// The bill data goes whole under the key "data"; the reply is typed as a string and
		/// reaches the caller only through onSuccess.
		/// </summary>
		public void SaveSMSToBill(Carpa.Collections.IHashObject data, Carpa.Net.WebServiceSucceedEventHandler<string> onSuccess)
		{
			this.Invoke<string>("SaveSMSToBill", new Carpa.Collections.HashObject(new string[] {"data"}, new object[] {data}), onSuccess, null);
		}
		
		/// <summary>
		/// Sends the filter text and the bill type as two flat keys.
		/// </summary>
		public void GetSMSTemplateByUsercodeORFullname(string filterstr, string smsbilltype, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
		{
			this.Invoke<Carpa.Collections.IHashObject>("GetSMSTemplateByUsercodeORFullname", new Carpa.Collections.HashObject(new string[] {"filterstr", 
								"smsbilltype"}, new object[] {filterstr, 
								smsbilltype}), onSuccess, null);
		}
		
		public Carpa.Collections.IHashObject GetSMSTemplateByUsercodeORFullname(string filterstr, string smsbilltype)
		{
			return this.Invoke<Carpa.Collections.IHashObject>("GetSMSTemplateByUsercodeORFullname", new Carpa.Collections.HashObject(new string[] {"filterstr", 
								"smsbilltype"}, new object[] {filterstr, 
								smsbilltype}));
		}
	}
}
