/*
 * Binds the PassVchBatchErrorListService path to the base proxy and adds no operations.
 */
using Carpa.Collections;
namespace CarpaServer.Vch.Proxy
{
	public class PassVchBatchErrorListServiceProxy : Carpa.Net.PageServiceProxy
	{
		public PassVchBatchErrorListServiceProxy() : base("CarpaServer/CarpaServer.Vch.PassVchBatchErrorListService.ajax")
		{
		}
	}
}
