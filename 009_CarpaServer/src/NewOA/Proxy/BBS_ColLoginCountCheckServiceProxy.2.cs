/*
 * Client proxy bound to the BBS_ColLoginCountCheckService ajax path, adding nothing but that path.
 */
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.NewOA.Proxy
{
	public class BBS_ColLoginCountCheckServiceProxy : PageServiceProxy
	{
		public BBS_ColLoginCountCheckServiceProxy():
			base("CarpaServer/CarpaServer.NewOA.BBS_ColLoginCountCheckService.ajax")
		{
		}
	}
}
