/*
 * Selector page for succor charge items. Its data source runs Web_GetSuccorChargeItems with the
 * page parameters.
 */
using System;
using System.Data;
using Galbenia.Web;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using CarpaServer.Common;

namespace CarpaServer.Common
{
	[NeedLogin]
	public class SuccorChargeItemSelectorService : PageService
	{
		public override void Initialize()
		{
			base.Initialize();
			Context["SuccorChargeItemSelectorDataSource"] = new SuccorChargeItemSelectorDataSource(PageParams);
		}
	}
	
	[Serializable]
	public class SuccorChargeItemSelectorDataSource : XWDbPagerDataSource 
	{
        public SuccorChargeItemSelectorDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            // queryParams is the page parameter object itself. filterstr is reset to an empty
            // string, replacing any value the page passed, so the first query sends an empty
            // filterstr.
            queryParams = pageParams;
            queryParams["filterstr"] = "";
        }
        protected override System.Data.DataTable DoQuery(DbHelper dbHelper)
        {
            return AppUtilsFunction.ExecuteProcedure("Web_GetSuccorChargeItems", queryParams);            
        }	
	}
}
