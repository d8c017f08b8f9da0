/*
 * Binds the PtypeMulInfoConditionService path to the base proxy and adds no operations.
 */
using Carpa.Collections;
namespace CarpaServer.Base.Proxy
{
	public class PtypeMulInfoConditionServiceProxy : Carpa.Net.PageServiceProxy
	{
		public PtypeMulInfoConditionServiceProxy() : base("CarpaServer/CarpaServer.Base.PtypeMulInfoConditionService.ajax")
		{
		}
	}
}
