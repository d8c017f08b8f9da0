/*
 * Binds a page service proxy to the DeleteLogService ajax path and adds no calls.
 */
using Carpa;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Common.Proxy
{
	public class DeleteLogServiceProxy : Carpa.Net.PageServiceProxy
	{
		public DeleteLogServiceProxy() : base("CarpaServer/CarpaServer.Common.DeleteLogService.ajax")
		{
		}
	}
}
