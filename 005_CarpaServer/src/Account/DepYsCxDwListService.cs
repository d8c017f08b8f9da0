/*
 * Pages a department's receivables-by-unit list. The service sets a department caption and hint.
 * The data source chooses the unit filter from the book's CheckBtypeAll option, forces its search,
 * timepoint and zero-row options, and runs Web_QueryDepartmentBTypeList. Both classes apply the
 * same CheckBtypeAll test independently.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa;
using Galbenia.XiWa.Script;

namespace CarpaServer.Account
{
    [NeedLogin]
    public class DepYsCxDwListService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["DepYsCxDwListDataSource"] = new DepYsCxDwListDataSource(PageParams);
            SetContext(PageParams);
        }

        private void SetContext(IHashObject pageParams)
        {
            IHashObject params1 = new HashObject();
            // A copy is used so that setting btypeid here does not change the page parameters that
            // the data source already holds.
            pageParams.CopyTo(params1);
            
            // When CheckBtypeAll returns 0, the user's PublicManBty2 is used. Any other result
            // falls back to the "00000" unit id.
            if (AccountUtils.CheckBtypeAll() == 0)//先检查本账套选项所选母卡
                params1["btypeid"] = UserInfo.PublicManBty2;
            else
                params1["btypeid"] = "00000";
            // Only dtypeid is read from the copy to build the caption, and the hint holds the bare
            // department name.
            Context["dfullname"] = "（所查部门：" + AppUtils.GetBaseFullName("department",params1["dtypeid"].ToString()) + "（当前））";
            Context["strHint"] = AppUtils.GetBaseFullName("department",params1["dtypeid"].ToString());
        }
    }

    [Serializable]
    public class DepYsCxDwListDataSource : XWDbPagerDataSource
    {
        public DepYsCxDwListDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            queryParams = pageParams;

            // Same test as in SetContext, but this branch uses PublicManBty rather than
            // PublicManBty2.
            if (AccountUtils.CheckBtypeAll() == 0)//先检查本账套选项所选母卡
                queryParams["btypeid"] = UserInfo.PublicManBty;
            else
                queryParams["btypeid"] = "00000";
            
            // The fields below are overwritten whatever the page sent: the search text is cleared,
            // timepoint is empty and showzero is "0".
            queryParams["OperatorId"] = UserInfo.UserID;
            queryParams["Type"] = 1;
            queryParams["usercode"] = "";
            queryParams["fullname"] = "";
            queryParams["timepoint"] = "";
            queryParams["showzero"] = "0";
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            return AppUtilsFunction.ExecuteProcedure("Web_QueryDepartmentBTypeList", queryParams);
        }

        public override void AddSummaryItems(SummaryItemCollection items)
        {
            items.Add("leftmoney");
            items.Add("arlimit");
        }
    }
}
