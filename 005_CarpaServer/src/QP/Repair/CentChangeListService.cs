/*
 * Serves a paged change list over a date range. The page service publishes the data source
 * together with a hint built from startdate and enddate. The data source fills in a default typeid
 * and hands each query to a helper, which calls QP_web_CentChangeList with the current user and
 * the page values; Qty and total are summed.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Data;

using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using Galbenia.XiWa;
using Galbenia.XiWa.Script;

namespace CarpaServer.QP.Repair
{
	[NeedLogin]
    public class CentChangeListService : PageService
	{
		public override void Initialize()
		{
			base.Initialize ();
            base.Context["CentListBaseSource"] = new CentChangeListBaseSource(PageParams);
            base.Context["hint"] = string.Format("日期：从{0}到{1}", PageParams["startdate"].ToString(), PageParams["enddate"].ToString());
		}
	}
	
	[Serializable]
    class CentChangeListBaseSource : XWDbPagerDataSource
	{
        public CentChangeListBaseSource(IHashObject pageParams) : base(UserInfo.ConnectionString)
		{
			queryParams = pageParams;
            // queryParams is the same object as pageParams, so the default "00000" is written into
            // the page parameters themselves, and only when the page sent no typeid.
            if (!pageParams.ContainsKey("typeid"))
                queryParams["typeid"] = "00000";
		}

		protected override DataTable DoQuery(DbHelper dbHelper)
		{
            CentChangeListDataSourceHelper helper = new CentChangeListDataSourceHelper(dbHelper);
            return helper.DoQuery(queryParams);
        }

        public override void AddSummaryItems(SummaryItemCollection items)
        {
            items.Add("Qty");
            items.Add("total");
        }
	}
	
	class CentChangeListDataSourceHelper
	{
		private DbHelper dbHelper;
		
		public CentChangeListDataSourceHelper(DbHelper dbHelper)
		{
			this.dbHelper = dbHelper;
		}
		
		public DataTable DoQuery(IDictionary<string, object> queryParams)
		{
			// Arguments are positional, so their order must match the procedure's parameter list;
			// the logged-in user ID comes first, ahead of every page value.
			return dbHelper.ExecuteProcedure("QP_web_CentChangeList", UserInfo.UserID, queryParams["typeid"],
				queryParams["startdate"], queryParams["enddate"], queryParams["dtypeid"],
                queryParams["etypeid"], queryParams["btypeid"], queryParams["ktypeid"], queryParams["ptypeid"], queryParams["stypeid"]);
        }
    }
}
