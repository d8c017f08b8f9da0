using Carpa;
using Carpa.Collections;
using Carpa.Data;
using Carpa.Extend;
using Carpa.Net;
using Galbenia.Web;
using Galbenia.Web.Security;

namespace CarpaServer.Account.Proxy
{
	/// <summary>
	/// InnerArQueryInputServiceProxy
	/// </summary>
	public class InnerArQueryInputServiceProxy : PageServiceProxy
	{
		/// <summary>
		/// There are no methods here; only the address is set.
		/// </summary>
		public InnerArQueryInputServiceProxy() : base("CarpaServer/CarpaServer.Account.InnerArQueryInputService.ajax") { }
		
	}
}
