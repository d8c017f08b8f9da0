/*
 * Serves an employee collection list. The service stores a pager data source that runs
 * Web_QueryMoneyEtypeLine and tells the page whether foreign currency is enabled. The data source
 * clears the employee code, name and order-by parameters, always sorts by b.usercode ascending,
 * and chooses which totals to add.
 */
using System;
using System.Data;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

namespace CarpaServer.Account
{
    [NeedLogin]
    public class EmpHkLineService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["EmpHkFxLineDataSource"] = new EmpHkFxLineDataSource(PageParams);
            Context["IsForeignCurrency"] = SysData.IsForeignCurrency;
        }
    }

    [Serializable]
    public class EmpHkFxLineDataSource : XWDbPagerDataSource
    {
        public EmpHkFxLineDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            queryParams = pageParams;
            // These overwrite whatever the page sent under the same names before every query.
            queryParams["ETypeCode"] = "";
            queryParams["ETypeName"] = "";
            queryParams["szOrderBy"] = "";

            queryParams["sortfield"] = "b.usercode";
            queryParams["sorttype"] = "asc";
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            return AppUtilsFunction.ExecuteProcedure("Web_QueryMoneyEtypeLine", queryParams);
        }

        public override void AddSummaryItems(SummaryItemCollection items)
        {
            items.Add("xs");
            items.Add("othertotal");
            items.Add("preferencemoney");
            items.Add("hk");
            items.Add("adar");
            items.Add("ar");
            //新增外币合计
            if (queryParams.GetValue<int>("cid", 0) != 0||!SysData.IsForeignCurrency)
            {
                items.Add("nxs");
                items.Add("nothertotal");
                items.Add("npreferencemoney");
                items.Add("nhk");
                items.Add("nadar");
                items.Add("nar");
            }

        }
    }
}
