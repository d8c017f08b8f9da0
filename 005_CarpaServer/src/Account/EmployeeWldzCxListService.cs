/*
 * Pages an employee account-reconciliation list by running Web_QueryEmployeeWldzList with the
 * operator id and a fixed "00000" unit. The summary totals the period columns, and the n-prefixed
 * copies of those columns follow the same currency rule used on the money list page.
 */
using System;
using System.Data;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa;
using Galbenia.XiWa.Script;

namespace CarpaServer.Account
{
    [NeedLogin]
    public class EmployeeWldzCxListService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            // The page reads IsForeignCurrency to decide which columns to show. The summary rule
            // below reads the same setting.
            Context["IsForeignCurrency"] = SysData.IsForeignCurrency;
            Context["EmployeeWldzCxListDataSource"] = new EmployeeWldzCxListDataSource(PageParams);
        }
    }

    [Serializable]
    public class EmployeeWldzCxListDataSource : XWDbPagerDataSource
    {
        public EmployeeWldzCxListDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            queryParams = pageParams;
            queryParams["OperatorId"] = UserInfo.UserID;
            // Whatever unit the page sent is overwritten with "00000".
            queryParams["btypeid"] = "00000";
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            return AppUtilsFunction.ExecuteProcedure("Web_QueryEmployeeWldzList", queryParams);
        }

        public override void AddSummaryItems(SummaryItemCollection items)
        {
            items.Add("araptotal00");
            items.Add("araptotal1");
            items.Add("araptotal2");
            items.Add("ysye");

            // The n-prefixed totals are skipped only when foreign currency is on and no currency
            // id (cid) was given.
            if (queryParams.GetValue<int>("cid", 0) != 0 || !SysData.IsForeignCurrency)
            {
                items.Add("naraptotal00");
                items.Add("naraptotal1");
                items.Add("naraptotal2");
                items.Add("nysye");
            }
        }
    }
}
