/*
 * Forwards the auxiliary account report's remote operations to its page service. Each method
 * builds a HashObject from a key array and a value array paired by position, then passes it to
 * Invoke with the operation name. GetAtypeId, GetAssistId, GetYear and Getcurrency come in both a
 * callback form and a returning form. AccontListHelper and GetGridData return their list only
 * through onSuccess.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Account.Proxy
{
	public class AuxiliaryAccountRepotServiceProxy : PageServiceProxy
	{
		public AuxiliaryAccountRepotServiceProxy()
			: base("CarpaServer/CarpaServer.Account.AuxiliaryAccountRepotService.ajax")
		{
		}
	
		public void AccontListHelper(IHashObject queryParams, WebServiceSucceedEventHandler<IList> onSuccess)
		{
			base.Invoke<IList>("AccontListHelper", new HashObject(new String[] { "queryParams" }, new Object[] { queryParams }), onSuccess, null);
		}
	
		/// <summary>
		/// The three keys and the three values are paired by index, so a new parameter must be
		/// added at the same position in both arrays.
		/// </summary>
		public void GetAtypeId(String stypeid, String paraatypeid, String usercode, WebServiceSucceedEventHandler<String> onSuccess)
		{
			base.Invoke<String>("GetAtypeId", new HashObject(new String[] { "stypeid","paraatypeid","usercode" }, new Object[] { stypeid,paraatypeid,usercode }), onSuccess, null);
		}
	
		public String GetAtypeId(String stypeid, String paraatypeid, String usercode)
		{
			return base.Invoke<String>("GetAtypeId", new HashObject(new String[] { "stypeid","paraatypeid","usercode" }, new Object[] { stypeid,paraatypeid,usercode }));
		}
	
		public void GetAssistId(String type, String paraitemid, String usercode, WebServiceSucceedEventHandler<String> onSuccess)
		{
			base.Invoke<String>("GetAssistId", new HashObject(new String[] { "type","paraitemid","usercode" }, new Object[] { type,paraitemid,usercode }), onSuccess, null);
		}
	
		public String GetAssistId(String type, String paraitemid, String usercode)
		{
			return base.Invoke<String>("GetAssistId", new HashObject(new String[] { "type","paraitemid","usercode" }, new Object[] { type,paraitemid,usercode }));
		}
	
		public void GetYear(WebServiceSucceedEventHandler<String> onSuccess)
		{
			base.Invoke<String>("GetYear", new HashObject(), onSuccess, null);
		}
	
		public String GetYear()
		{
			return base.Invoke<String>("GetYear", new HashObject());
		}
	
		/// <summary>
		/// The whole PageParams object is sent under the key PageParams, capitalised as the
		/// parameter is.
		/// </summary>
		public void GetGridData(IHashObject PageParams, WebServiceSucceedEventHandler<IList> onSuccess)
		{
			base.Invoke<IList>("GetGridData", new HashObject(new String[] { "PageParams" }, new Object[] { PageParams }), onSuccess, null);
		}
	
		/// <summary>
		/// cid is sent as a boxed Int32, not as text.
		/// </summary>
		public void Getcurrency(Int32 cid, WebServiceSucceedEventHandler<String> onSuccess)
		{
			base.Invoke<String>("Getcurrency", new HashObject(new String[] { "cid" }, new Object[] { cid }), onSuccess, null);
		}
	
		public String Getcurrency(Int32 cid)
		{
			return base.Invoke<String>("Getcurrency", new HashObject(new String[] { "cid" }, new Object[] { cid }));
		}
	}
}
