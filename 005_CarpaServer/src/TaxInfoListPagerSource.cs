/*
 * Paging data source for the tax-info list, declared outside any namespace. DoQuery adds an
 * equality filter on usercode or fullname only when that page parameter is non-empty, and binds
 * each value as a parameter. It returns the matching taxinfo rows with taxtype shown as text.
 */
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
        if (!string.IsNullOrEmpty(this.queryParams.GetValue<string>("usercode")))
        {
            filter.Append(" AND usercode=@usercode ");
            dbHelper.AddParameter("@usercode", this.queryParams.GetValue<string>("usercode"));
        }
        if (!string.IsNullOrEmpty(this.queryParams.GetValue<string>("fullname")))
        {
            filter.Append(" AND fullname=@fullname ");
            dbHelper.AddParameter("@fullname", this.queryParams.GetValue<string>("fullname"));
        }
         
        string sql=string.Empty;
        // WHERE 1=1 lets each optional filter start with AND. A taxtype of 0 is shown as
        // tax-inclusive, and any other value as tax-exclusive.
        sql = "SELECT taxid,usercode,fullname, case when taxtype=0 then '价内税' else '价外税' end  as taxtype,tax,comment,pycode FROM taxinfo WHERE 1=1 ";
        sql += filter.ToString();
        return dbHelper.ExecuteSQL(sql);
    }
}
