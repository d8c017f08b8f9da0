/*
 * Shows a department's receivable list broken down by business unit. The service stores a pager
 * data source that runs Web_QueryDepartmentBTypeLine, plus a caption naming the queried
 * department. The data source adds the operator id and a fixed Type of 1 to the page parameters
 * before querying.
 */
using System;
using System.Data;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using System.Data.OleDb;
using System.Security.Cryptography;
using Galbenia.Web.UI;
using CarpaServer.Common;

namespace CarpaServer.Account
{
    [NeedLogin]
    public class DepYsCxDwLineService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["DepYsCxDwLineDataSource"] = new DepYsCxDwLineDataSource(PageParams);
            SetContext(PageParams);
        }
        /// <summary>
        /// 设置所查部门名称
        /// </summary>
        /// <param name="pageParams"></param>
        private void SetContext(IHashObject pageParams)
        {
            // An empty timepoint marks the caption as current; any other value is inserted into
            // the caption followed by 日.
            if(PageParams["timepoint"].ToString()=="")
                Context["dfullname"] = "（所查部门：" + AppUtils.GetBaseFullName("department", pageParams["dtypeid"].ToString()) + "（当前））";
            else
                Context["dfullname"] = "（所查部门：" + AppUtils.GetBaseFullName("department", pageParams["dtypeid"].ToString()) + "（"+pageParams["timepoint"].ToString()+"日））";
        }
    }

    [Serializable]
    public class DepYsCxDwLineDataSource : XWDbPagerDataSource
    {
        public DepYsCxDwLineDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            queryParams = pageParams;

            // OperatorId and Type overwrite any values the page sent under those names.
            queryParams["OperatorId"] = UserInfo.UserID;
            queryParams["Type"] = 1;
            queryParams.CheckSetValue("usercode", "");
            queryParams.CheckSetValue("fullname", "");
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            // The dbHelper argument is not used; AppUtilsFunction runs the procedure.
            return AppUtilsFunction.ExecuteProcedure("Web_QueryDepartmentBTypeLine", queryParams);
        }

        public override void AddSummaryItems(SummaryItemCollection items)
        {
            items.Add("leftmoney");
            items.Add("arlimit");
        }
    }
}
