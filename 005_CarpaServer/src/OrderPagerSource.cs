using System;
using System.Data;

using Galbenia.Web.Script;

using Galbenia.XiWa.Script;

using CarpaServer;

/// <summary>
/// 单据统计分页信息
/// </summary>
[Serializable]
public class OrderPagerSource : XWDbPagerDataSource
{
    /// <summary>
    /// 初始化 OrderPagerSource 的实例
    /// </summary>
    /// <param name="pageParams"></param>
    public OrderPagerSource(IHashObject pageParams)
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
            "FWarnOrderAlarm", new object[] 
            { 1, DateTime.Today.ToString("yyyy-MM-dd"), AppUtils.UserInfo.UserID });
        return dataTable;
    }
}
