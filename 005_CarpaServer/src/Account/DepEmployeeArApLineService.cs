/*
 * Serves a page that requires login and lists per-employee lines for one department. Initialize
 * places a paged data source in Context; that source calls Web_QueryDepartmentEmployeeLine. It
 * then derives two caption strings from the same page parameters. The data source completes the
 * shared parameter object in its constructor, so these values are in place before any query runs.
 */
using Galbenia.Web.Ajax;
using CarpaServer;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using System;
using System.Data;

namespace CarpaServer.Account
{

    [NeedLogin]
    public class DepEmployeeArApLineService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["DepEmployeeArApLineDataSource"] = new DepEmployeeArApLineDataSource(PageParams);
            SetContext(PageParams);
        }

        /// <summary>
        /// 设置页面参数
        /// </summary>
        /// <param name="PageParams"></param>
        private void SetContext(IHashObject PageParams)
        {
            // Needs timepoint, dtypeid and ntype in PageParams. An empty timepoint gives the
            // caption variant without a date. Otherwise the timepoint text appears inside the
            // department caption.
            if (PageParams["timepoint"].ToString() != "")
                Context["dfullname"] = "（所查部门：" + AppUtils.GetBaseFullName("department", PageParams["dtypeid"].ToString()) + "（" + PageParams["timepoint"].ToString() + "日））";
            else
                Context["dfullname"] = "（所查部门：" + AppUtils.GetBaseFullName("department", PageParams["dtypeid"].ToString()) + "（当前））";

            // Only the exact string "1" picks the first label. Any other ntype value picks the
            // second.
            if (PageParams["ntype"].ToString() == "1")
                Context["repname"] = "收";
            else
                Context["repname"] = "付";
        }
    }

    [Serializable]
    public class DepEmployeeArApLineDataSource : XWDbPagerDataSource
    {
        public DepEmployeeArApLineDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            this.queryParams = pageParams;
            // These writes also change the caller's PageParams, because queryParams is that same
            // object.
            queryParams["OperatorId"] = UserInfo.UserID;

            queryParams.CheckSetValue("usercode", "");
            queryParams.CheckSetValue("fullname", "");
            // showzero is always "0". Type copies ntype so the procedure receives it under that
            // name too.
            queryParams["showzero"] = "0";
            queryParams["Type"] = queryParams["ntype"];
        }

        protected override DataTable DoQuery(Galbenia.Web.Script.DbHelper dbHelper)
        {
            return AppUtilsFunction.ExecuteProcedure("Web_QueryDepartmentEmployeeLine", queryParams);
        }

        public override void AddSummaryItems(SummaryItemCollection items)
        {
            items.Add("leftmoney");
        }
    }

}
