/*
 * Declares a page service proxy that only sets its ajax path.
 */
using Carpa.Net;
using Carpa.Collections;
namespace CarpaServer.NewOA.Proxy
{
	public class BBS_NoteSearchServiceProxy : PageServiceProxy
	{
		public BBS_NoteSearchServiceProxy():base("CarpaServer/CarpaServer.NewOA.BBS_NoteSearchService.ajax")
		{}
	}
}
