using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using System;
using System.Data;
namespace CarpaServer.Base
{
    /// <summary>
    /// 分支机构（Stype）列表的数据源，同 AreaListPagerSource：当前操作员可见的、未删除的 SType 记录（SelE）
    /// </summary>
    [Serializable]
    public class StypeListPagerSource : XWDbPagerDataSource
    {
        public StypeListPagerSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            queryParams = pageParams;
            queryParams["ifDeleted"] = 0;
            queryParams["chvOperatorID"] = UserInfo.UserID;
            queryParams["DbName"] = "Stype";
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            return BaseUtils.SelE(queryParams);
        }
    }
}
