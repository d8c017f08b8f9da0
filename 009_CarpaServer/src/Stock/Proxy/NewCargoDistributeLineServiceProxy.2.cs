/*
 * Binds a page service proxy to the NewCargoDistributeLineService ajax path and declares no remote
 * calls.
 */
using Carpa;
using Carpa.Collections;
using Carpa.Net;
using Carpa.Runtime.Jdo;

namespace CarpaServer.Stock.Proxy
{
	public class NewCargoDistributeLineServiceProxy : Carpa.Net.PageServiceProxy
	{
		public NewCargoDistributeLineServiceProxy() : base("CarpaServer/CarpaServer.Stock.NewCargoDistributeLineService.ajax")
		{
		}
	}
}
