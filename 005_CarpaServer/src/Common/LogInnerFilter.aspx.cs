/*
 * Chooses the page title after base initialization: 删除 when the text of the delete page parameter
 * is "1", otherwise 筛选.
 */
namespace CarpaServer.Common
{
	using System.Collections.Generic;
	using Galbenia.Web.Ajax;
	using Galbenia.Web.Script;
	using Galbenia.XiWa.Script;
		
	[NeedLogin]
	public class LogInnerFilterService : PageService
	{
		public override void Initialize()
		{
			base.Initialize();
			
			Context["title"] = ( (IDictionary<string,object>)PageParams )["delete"].ToString() == "1" ? "删除" : "筛选";
		}
	}
}
