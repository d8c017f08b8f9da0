/*
 * Puts a UQryOperaterReportPictureDataSource built from the page parameters into the page context;
 * its constructor fills the chart at once.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.SaleSystem
{
	public class UQryOperaterReportPictureService : PageService
	{
		public override void Initialize()
		{
			base.Initialize();
            this.Context["UQryOperaterReportPictureDataSource"] = new UQryOperaterReportPictureDataSource(this.PageParams);
		}
	}
}
