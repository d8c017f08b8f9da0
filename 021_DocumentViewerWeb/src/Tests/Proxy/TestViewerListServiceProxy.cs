/*
 * Proxy bound to the test viewer list service path; it adds no call methods of its own.
 */
namespace DocumentViewer.Web.Tests.Proxy
{ 
	public class TestViewerListServiceProxy
	  : Carpa.Net.PageServiceProxy
	{
		/// <summary>
		/// <see cref="TestViewerListServiceProxy"/>を構築します。
		/// </summary>
		public TestViewerListServiceProxy()
		  : base("DocumentViewerWeb/DocumentViewer.Web.Tests.TestViewerListService.ajax")
		{
		}
	}
}
