/*
 * Backs a paged department line query. The data source fixes the operator, Type 2 and empty
 * filters, then calls Web_QueryDepartmentLine and sums leftmoney for the summary row.
 */
using System;

using System.Data;
using System.Data.SqlClient;

using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

namespace CarpaServer.Account
{
    
    [NeedLogin]
    public class DepYfCxLineService : Galbenia.Web.Ajax.PageService
    {
        public override void Initialize()
        {
            base.Initialize();

            this.Context["DepYfCxLineDataSource"] = new DepYfCxLineDataSource(this.PageParams);
        }


       
    }

    [Serializable]
    public class DepYfCxLineDataSource : XWDbPagerDataSource
    {
        public DepYfCxLineDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            queryParams = pageParams; 

            queryParams["OperatorId"] = UserInfo.UserID;
            queryParams["Type"] = 2;

            // These filters are overwritten unconditionally, unlike the CheckSetValue defaults in
            // ArapHistoryCx_Line, so any usercode, fullname or showzero sent by the page is
            // discarded.
            queryParams["usercode"] = "";
            queryParams["fullname"] = "";
            queryParams["showzero"] = "0";
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            return AppUtilsFunction.ExecuteProcedure("Web_QueryDepartmentLine", queryParams);
        }

        public override void AddSummaryItems(SummaryItemCollection items) 
        {
            items.Add("leftmoney");
        }
    }
}
