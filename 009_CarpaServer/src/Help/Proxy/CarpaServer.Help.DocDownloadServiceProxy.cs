/*
 * Proxy subclass that only passes one fixed ajax service path to its base constructor.
 */
namespace CarpaServer.Help.Proxy
{
	using Net = Carpa.Net;

	public class DocDownloadServiceProxy : Net.PageServiceProxy
	{
		public DocDownloadServiceProxy()
			: base("CarpaServer/CarpaServer.Help.DocDownloadService.ajax")
		{}
	}
}
