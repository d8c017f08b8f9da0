/*
 * Sets the endpoint path for a page service proxy; no further operations are declared.
 */
using Carpa.Collections;

namespace CarpaServer.Account.Proxy
{
	public class DepYsCxLineServiceProxy : Carpa.Net.PageServiceProxy
	{
		public DepYsCxLineServiceProxy():base("CarpaServer/CarpaServer.Account.DepYsCxLineService.ajax") {}
	}
}
