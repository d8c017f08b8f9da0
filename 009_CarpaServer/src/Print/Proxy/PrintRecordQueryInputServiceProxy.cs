/*
 * Page service proxy tied to the print record query input service's ajax path, with no calls of
 * its own.
 */
namespace CarpaServer.Print.Proxy
{
	using Carpa.Collections;
	using Carpa.Net;
	
	public class PrintRecordQueryInputServiceProxy : Carpa.Net.PageServiceProxy
	{
		public PrintRecordQueryInputServiceProxy() : 
				base("CarpaServer/CarpaServer.Print.PrintRecordQueryInputService.ajax")
		{
		}
	}
}
