/*
 * Sets up the income/expense query page and its paged data source. The page service fills the
 * template context with a date range, a title and a branch label from the page parameters. It also
 * hands those same parameters to InExpListDataSource. That data source adds date defaults, the
 * operator and the stypeid, then passes the query to InExpListHelper. It asks for three total
 * columns in the summary row.
 */
using System;
using System.Data;

using Galbenia.XiWa.Script;
using Galbenia.Web.Script;

namespace CarpaServer.Account
{
    //收入支出查询基础数据查询模块
    [NeedLogin]
    public class IncExpListBaseService : Galbenia.Web.Ajax.PageService
    {
        public override void Initialize()
        {
            base.Initialize();

            #region 表单处理
            IHashObject obj = new HashObject();

            // An empty startdate falls back to the first day of the month, and an empty enddate to
            // the current date; otherwise the given value is reformatted through
            // AppUtils.DateToStr.
            Context["startdate"] = PageParams["startdate"].ToString() == "" ? SysData.MothFirstDay
                : AppUtils.DateToStr(PageParams["startdate"]);

            Context["enddate"] = PageParams["enddate"].ToString() == "" ? AppUtils.GetCruDate()
                : AppUtils.DateToStr(PageParams["enddate"]);
            Context["InExpListDataSource"] = new InExpListDataSource(PageParams);
            // Only the exact value "income" selects the income title; any other type, including an
            // empty one, gets the expense title.
            Context["title"] = (PageParams["type"].ToString() == "income" ? "收入" : "费用支出");
            Context["type"] = PageParams["type"].ToString();
            Context["obj"] = obj;

            // Missing sfullname key → the logged-in user's SFullName; key present but null or
            // empty → the fixed label; otherwise the passed value.
            Context["sfullname"] = PageParams.ContainsKey("sfullname") ? string.IsNullOrEmpty(PageParams.GetValue<string>("sfullname"))
                ? "所辖分支机构" : PageParams.GetValue<string>("sfullname") : UserInfo.SFullName;
            #endregion
        }
    }
    /// <summary>
    /// 收支数据源
    /// </summary>
    [Serializable]
    public class InExpListDataSource : XWDbPagerDataSource
    {
        public InExpListDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            // queryParams and pageParams are the same object, so the defaults written through
            // pageParams below also appear in queryParams.
            queryParams = pageParams;
            AppUtils.setDefaultValue(pageParams, "startdate", SysData.MothFirstDay);
            AppUtils.setDefaultValue(pageParams, "enddate", AppUtils.GetCruDate());
            // OperatorID always comes from the session user and overwrites any value in the page
            // parameters.
            queryParams["OperatorID"] = UserInfo.UserID;

            queryParams.CheckSetValue("stypeid", UserInfo.StypeID);
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            InExpListHelper dp = new InExpListHelper(dbHelper);
            return dp.DoQuery(queryParams);
        }

        public override void AddSummaryItems(SummaryItemCollection items)
        {
            items.Add("bytotal");
            items.Add("ljtotal");
            items.Add("kztotal");
        }

    }
}
