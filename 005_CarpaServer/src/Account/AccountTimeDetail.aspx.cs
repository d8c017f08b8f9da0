/*
 * Backs a login-protected page with a paged listing. Initialize puts a data source and the bill
 * type list into the page context. The data source keeps the page parameters and stamps the
 * current user on them as OperatorID. On each query it hands them to a helper, which calls the
 * stored procedure Web_AccountTimeDetailQuery with positional arguments and returns the table
 * unchanged. Three columns are declared as summary items.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;

using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

namespace CarpaServer.Account
{
    [NeedLogin]
    public class AccountTimeDetailService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["AccountTimeDetailDataSource"] = new AccountTimeDetailDataSource(PageParams);
            SetContext(PageParams);
        }

        private void SetContext(IHashObject PageParams)
        {
            Context["billTypes"] = AppUtils.GetBillTypeList();
        }
    }

    [Serializable]
    public class AccountTimeDetailDataSource : XWDbPagerDataSource
    {
        public AccountTimeDetailDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            this.queryParams = pageParams;
            // This writes into the page parameter object itself, so any OperatorID sent by the
            // client is replaced by the logged-in user's id.
            queryParams["OperatorID"] = UserInfo.UserID;
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            AccountTimeDetailDataSourceHelper helper = new AccountTimeDetailDataSourceHelper(dbHelper);
            return helper.DoQuery(queryParams);
        }

        public override void AddSummaryItems(SummaryItemCollection items)
        {
            // These names are expected among the columns the procedure returns.
            items.Add("goodstotal");
            items.Add("sum_total");
            items.Add("leftmoney");
        }
    }

    public class AccountTimeDetailDataSourceHelper
    {
        private DbHelper dbHelper;

        public AccountTimeDetailDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;

        }

        public DataTable DoQuery(IDictionary<string, object> queryParams)
        {
            // Arguments are positional and must follow the procedure's parameter order; the sixth
            // is always an empty string.
            return GetResultDataTable(dbHelper.ExecuteProcedure("Web_AccountTimeDetailQuery", new object[] { 
            queryParams["startdate"], queryParams["enddate"], queryParams["etypeid"], queryParams["btypeid"],queryParams["stypeid"] ,"",queryParams["OperatorID"]
            }));
        }

        public DataTable GetResultDataTable(DataTable dt)
        {
            return dt;
        }

    }

}
