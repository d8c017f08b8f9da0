/*
 * Supplies paged query data for a logged-in user's page. Initialize wraps the page parameters in a
 * PTypeJxqCxDataSource and stores it in the context. The data source fixes the sort to b.usercode
 * ascending, adds the operator id, runs the Web_QueryPTypeJXQ procedure with those parameters, and
 * totals the qty and total columns.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa;
using Galbenia.XiWa.Script;

namespace CarpaServer.Stock
{
    [NeedLogin]
    public class PTypeJxqCxService:PageService
    {
      public override void Initialize()
      {
            base.Initialize();      
            Context["PTypeJxqCxDataSource"] = new PTypeJxqCxDataSource(base.PageParams);
       
      }
    }

    [Serializable]
    public class PTypeJxqCxDataSource : XWDbPagerDataSource
    {
        public PTypeJxqCxDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {

            // The page parameter object itself is kept and written to, so the sort and operator
            // entries replace any values the caller sent under those keys.
            this.queryParams = pageParams;
            queryParams["sortfield"] = "b.usercode";
            queryParams["sorttype"] = "asc";
            queryParams["OperatorId"] = UserInfo.UserID;
        }
        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            return AppUtilsFunction.ExecuteProcedure("Web_QueryPTypeJXQ",this.queryParams);

            
        }

        public override void AddSummaryItems(SummaryItemCollection items)
        {
            items.Add("qty");
            items.Add("total");
        }
    }
}
