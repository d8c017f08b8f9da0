/*
 * Puts a GoodsSaletypeAnalysisDisplay_ListDataSource, built from the page parameters, into the
 * page context after base initialization.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;


namespace CarpaServer.Sale
{
	#region 页面服务
    [NeedLogin]
	public class GoodsSaletypeAnalysisDisplay_ListService : PageService
	{

		public override void Initialize()
		{
			base.Initialize();
            base.Context["GoodsSaletypeAnalysisDisplay_ListDataSource"] = new GoodsSaletypeAnalysisDisplay_ListDataSource(this.PageParams);
		}
	}
	#endregion
}
