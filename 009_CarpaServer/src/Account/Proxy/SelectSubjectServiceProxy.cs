/*
 * Posts two lists and a CtypeId to the SelectSubjectService's SaveAtype method. The callback is
 * the non-generic handler, because no typed result is requested.
 */
using System.Collections;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Account.Proxy
{
	public class SelectSubjectServiceProxy : PageServiceProxy
	{
		public SelectSubjectServiceProxy() : base("CarpaServer/CarpaServer.Account.SelectSubjectService.ajax"){}
		
		public void SaveAtype(IList Incomedata, IList Outpaydata, string CtypeId, WebServiceSucceedEventHandler onSuccess)
		{
			Invoke("SaveAtype", new HashObject(new string[]{"Incomedata", "Outpaydata", "CtypeId"}, new object[]{Incomedata, Outpaydata, CtypeId}), onSuccess, null);
		}
	}
}
