using System;
using System.Data;

using Galbenia.Web.Script;

using Galbenia.XiWa.Script;

using CarpaServer;
    
/// <summary>
/// 分页查询应收应付
/// </summary>
[Serializable]
public class ArApUnWarnPagerSource : XWDbPagerDataSource
{
    /// <summary>
    /// 初始化 ArApUnWarnPagerSource 对象实例
    /// </summary>
    public ArApUnWarnPagerSource(IHashObject pageParams)
        : base(AppUtils.UserInfo.ConnectionString)
    {
        this.queryParams = pageParams;
    }

    /// <summary>
    /// 执行查询
    /// </summary>
    /// <param name="dbHelper"></param>
    /// <returns></returns>
    protected override DataTable DoQuery(DbHelper dbHelper)
    {
        dbHelper.CommandTimeout = 2000;
        dbHelper.AddParameter("Operatorid", AppUtils.UserInfo.UserID);
        dbHelper.AddParameter("Method", queryParams ["type"]);
        dbHelper.AddParameter("Mode", 1);
        dbHelper.AddParameter("Date",DateTime.Today.ToString("yyyy-MM-dd"));
        DataTable dataTable = dbHelper.ExecuteProcedure("FZWarnArtotal");        
        return dataTable;
    }
}
