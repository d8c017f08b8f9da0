/*
 * Extends a page service proxy with a single callback call that resolves a name from an id.
 */
using Carpa.Net;
using Carpa.Collections;
namespace CarpaServer.Account.Proxy
{
	public class EmpIncQueryLineBaseServiceProxy : PageServiceProxy
	{
		public EmpIncQueryLineBaseServiceProxy():base("CarpaServer/CarpaServer.Account.EmpIncQueryLineBaseService.ajax")
		{}
		/// <summary>
		/// nid is sent under the key "nid", and the string result is delivered through onSuccess
		/// rather than returned.
		/// </summary>
		public void GetTypeName(string nid, WebServiceSucceedEventHandler<string> onSuccess)
		{
			string[] paramKeys=new string[]{"nid"};
			object[] paramValues=new object[]{nid};
			base.Invoke<string>("GetTypeName",new HashObject(paramKeys,paramValues),onSuccess,null);
		}
	}
}
