/*
 * Binds a page service proxy to the ImportTemplateService ajax path and declares no remote calls.
 */
using Carpa;
using Carpa.Collections;
using Carpa.Net;
using Carpa.Runtime.Jdo;

namespace CarpaServer.ImportOCX.Proxy
{
	public class ImportTemplateServiceProxy : Carpa.Net.PageServiceProxy
	{
		public ImportTemplateServiceProxy() : base("CarpaServer/CarpaServer.ImportOCX.ImportTemplateService.ajax")
		{
		}
	}
}
