/*
 * Points PageServiceProxy at the PrintUpdateMsgService endpoint and declares no calls of its own.
 */
using Carpa.Net;
using Carpa.Collections;
namespace CarpaServer.Print.Proxy
{
	public class PrintUpdateMsgServiceProxy : PageServiceProxy
	{
		public PrintUpdateMsgServiceProxy() : base("CarpaServer/CarpaServer.Print.PrintUpdateMsgService.ajax")
		{
		}
	}
}
