using System;
using System.Data;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

namespace CarpaServer.Base
{
    /// <summary>
    /// 分支机构列表（BranchSearchService）的数据源，同 AtypeSearchPagerSource 与 KtypeSearchPagerSource：
    /// 按页面的界面类型（mode，分支机构为 BC）与条件调用 FzGetGroupList
    /// </summary>
    [Serializable]
    public class BranchListPagerSource : XWDbPagerDataSource
    {
        public BranchListPagerSource(IHashObject pageParams)
            : base(AppUtils.UserInfo.ConnectionString)
        {
            queryParams = pageParams;
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            dbHelper.CommandTimeout = 2000;
            return dbHelper.ExecuteProcedure("FzGetGroupList", AppUtils.UserInfo.UserID, queryParams["mode"], queryParams["parid"], queryParams["fullname"],
                queryParams["usercode"], queryParams["stopdate"], queryParams["barcode"], queryParams["name"],
                queryParams["issuedate"], queryParams["searchflag"], queryParams["branchid"]);
        }
    }
}
