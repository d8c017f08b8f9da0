/*
 * Exposes an ArApQueryLineDataSource, built from the page parameters, in Context as
 * ArApCx_LineDataSource during Initialize.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
	
namespace CarpaServer.Account
{
	/// <summary>
	/// 描述：往来查询Line
	/// </summary>
	[Galbenia.Web.Script.NeedLogin()]
	public class ArApQueryLineService : Galbenia.Web.Ajax.PageService
	{
		public override void Initialize()
		{
			base.Initialize();
			Context["ArApCx_LineDataSource"] = new ArApQueryLineDataSource(PageParams);
		}
	}
}
