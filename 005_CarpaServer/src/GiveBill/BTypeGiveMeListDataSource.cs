/*
 * Puts a paged BTypeGiveMeListDataSource into the page context. The data source adds the current
 * user as OperatorId to the page parameters and sends them all to Web_QueryBTypeGiveMeList,
 * summing qty and costtotal.
 */
using System;
using System.Data;
using Galbenia.Web;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

namespace CarpaServer.GiveBill
{
    [NeedLogin]
    public class BTypeGiveMeListService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            base.Context["BTypeGiveMeListDataSource"] = new BTypeGiveMeListDataSource(base.PageParams);
        }
    }

    /// <summary>
    /// BTypeGiveMeList 的摘要说明
    /// </summary>
    [Serializable]
    public class BTypeGiveMeListDataSource : XWDbPagerDataSource
    {
        public BTypeGiveMeListDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            queryParams = pageParams;
            // The page parameter object is changed in place, so this value replaces any OperatorId
            // sent by the client.
            queryParams["OperatorId"] = UserInfo.UserID;
        }
        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            return AppUtilsFunction.ExecuteProcedure("Web_QueryBTypeGiveMeList", queryParams);
        }

        public override void AddSummaryItems(SummaryItemCollection items)
        {
            items.Add("qty");
            items.Add("costtotal");
        }
    }
}
