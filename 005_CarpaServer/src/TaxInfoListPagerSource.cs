using System;
using System.Data;
using Galbenia.XiWa.Script;
using Galbenia.Web.Script;
using CarpaServer;

[Serializable]
public class TaxInfoListPagerSource : XWDbPagerDataSource
{
    /// <summary>
    /// 构造函数
    /// </summary>
    /// <param name="pageParams"></param>
    public TaxInfoListPagerSource(IHashObject pageParams)
        : base(CarpaServer.UserInfo.ConnectionString)
    {
        this.queryParams = pageParams;
    }
    /// <summary>
    /// 查询
    /// </summary>
    /// <param name="dbHelper"></param>
    /// <returns></returns>
    protected override DataTable DoQuery(DbHelper dbHelper)
    {
        System.Text.StringBuilder filter = new System.Text.StringBuilder();
        if (this.queryParams.ContainsKey("usercode"))
            filter.Append(" AND usercode=" + this.queryParams.GetValue<string>("usercode") + " ");
        if (this.queryParams.ContainsKey("fullname"))
            filter.Append(" AND fullname=" + this.queryParams.GetValue<string>("fullname") + " ");
         
        string sql=string.Empty;
        sql = "SELECT taxid,usercode,fullname, case when taxtype=0 then '价内税' else '价外税' end  as taxtype,tax,comment,pycode FROM taxinfo WHERE 1=1 ";
        return AppUtilsFunction.ExecuteSQL(sql);
    }
}
