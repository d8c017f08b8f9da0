/*
 * Fills the page Context with a title derived from the "day" page parameter and a paged
 * reply-article list built from the same page parameters.
 */
namespace CarpaServer.NewOA
{
	using Galbenia.Web.Ajax;
	using Galbenia.Web.Script;
	using Galbenia.XiWa.Script;

    [NeedLogin]
	public class BBS_NewReplyArticleListService : PageService
	{
		public override void Initialize()
		{
			base.Initialize();
			Context["name"] = NewReplyArticleListHelper.ChargeTitle(PageParams["day"].ToString());
			Context["list"] = new NewReplyArticleListPagerDataSource(PageParams);
		}
	}
}
