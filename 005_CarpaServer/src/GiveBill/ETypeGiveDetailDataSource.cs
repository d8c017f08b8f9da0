/*
 * Backs the employee give-detail page. The service hands its page parameters to a paged data
 * source, which stamps the login user in as OperatorId. That source runs the
 * Web_QueryETypeGiveDetail procedure with those parameters and registers qty and costtotal as
 * summary items.
 */
using System;

using Galbenia.XiWa.Script;
using Galbenia.Web.Script;
using System.Data;

using CarpaServer.Common;

namespace CarpaServer.GiveBill
{
    [NeedLogin()]
    public class ETypeGiveDetailService : Galbenia.Web.Ajax.PageService
    {
        public override void Initialize()
        {
            base.Initialize();          
            this.Context["ETypeGiveDetailDataSource"] = new ETypeGiveDetailDataSource(this.PageParams);
        }
    }
       
    [Serializable()]
    public class ETypeGiveDetailDataSource : XWDbPagerDataSource
    {
        public  ETypeGiveDetailDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            this.queryParams = pageParams;
            // Sets OperatorId from the login user, overwriting any value the page sent under that
            // key.
            this.queryParams["OperatorId"] = UserInfo.UserID;
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            // The procedure receives the page parameters, with the login operator as OperatorId. The
            // supplied dbHelper is not used.
            return AppUtilsFunction.ExecuteProcedure("Web_QueryETypeGiveDetail", this.queryParams);
        }

        public override void AddSummaryItems(SummaryItemCollection items)
        {
            // These two columns are registered as summary items for the pager.
            items.Add("qty");
            items.Add("costtotal");
        }
    }
}
