/*
 * Pages a department's receivable/payable-by-unit line report. The service builds a header caption
 * naming the department and the time point. The data source passes the page parameters to the
 * Web_QueryDepartmentBTypeLine procedure with the operator and a fixed type. It also registers the
 * balance and credit-limit columns for totals.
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
    public class DepYfCxDwLineService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["DepYfCxDwLineDataSource"] = new DepYfCxDwLineDataSource(PageParams);
            SetContext(PageParams);
        }

        private void SetContext(IHashObject pageParams)
        {
            // An empty timepoint produces a caption ending in "（当前）". Otherwise the caption
            // carries the timepoint followed by "日".
            if (PageParams["timepoint"].ToString() == "")
                Context["dfullname"] = "（所查部门：" + AppUtils.GetBaseFullName("department", pageParams["dtypeid"].ToString()) + "（当前））";
            else
                Context["dfullname"] = "（所查部门：" + AppUtils.GetBaseFullName("department", pageParams["dtypeid"].ToString()) + "（" + pageParams["timepoint"].ToString() + "日））";
        }
    }

    [Serializable]
    public class DepYfCxDwLineDataSource : XWDbPagerDataSource
    {
        public DepYfCxDwLineDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            queryParams = pageParams;

            queryParams["OperatorId"] = UserInfo.UserID;
            // The type is hard-coded to 2 here, while the list page in DepYsCxDwListService passes
            // 1 to its own procedure.
            queryParams["Type"] = 2;
            queryParams.CheckSetValue("usercode", string.Empty);
            queryParams.CheckSetValue("fullname", string.Empty);
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            return AppUtilsFunction.ExecuteProcedure("Web_QueryDepartmentBTypeLine", queryParams);
        }

        public override void AddSummaryItems(SummaryItemCollection items)
        {
            // The grid totals are taken over the leftmoney and arlimit columns.
            items.Add("leftmoney");
            items.Add("arlimit");
        }
    }
}
