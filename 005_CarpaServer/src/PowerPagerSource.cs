using System;
using System.Data;

using Galbenia.Web.Script;

using Galbenia.XiWa.Script;

using CarpaServer;

/// <summary>
/// 操作员分页查询
/// </summary>
[Serializable]
public class PowerPagerSource : XWDbPagerDataSource
{
    /// <summary>
    /// 初始化 PowerPagerSource 的实例
    /// </summary>
    /// <param name="pageParams"></param>
    public PowerPagerSource(IHashObject pageParams)
        : base(AppUtils.UserInfo.ConnectionString)
    {
        queryParams = pageParams;
    }

    /// <summary>
    /// 执行查询
    /// </summary>
    /// <param name="dbHelper"></param>
    /// <returns></returns>
    protected override DataTable DoQuery(DbHelper dbHelper)
    {
        dbHelper.CommandTimeout = 2000;
        DataTable dataTable = dbHelper.ExecuteProcedure(
            "FZQueryUser", new object[] { AppUtils.UserInfo.UserID, AppUtils.UserInfo.UserID });
        return dataTable;
    }
}
