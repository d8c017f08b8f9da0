/*
 * Backs the pages that list, add and delete bill-money formulas stored in Ac_BillMoney_List, keyed
 * by bill type and full name. AcTotalFromService puts a pager data source and flags into the page
 * context and deletes user formulas only after two guard queries. AcTotalFromDataSource builds a
 * filtered select from the page parameters. AcTotalExpressService loads every formula of a bill
 * type for the page script and inserts new ones after a duplicate-name check. The two input
 * services only run base initialization.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Services.Protocols;
using System.Text;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using CarpaServer.Base;

namespace CarpaServer.Account
{
  /// <summary>
  /// 金额公式引用明细表
  /// </summary>
  [NeedLogin]
  public class AcTotalFromService : PageService
  {
    public override void Initialize()
    {
      base.Initialize();
      // The data source keeps the page parameters, so its later queries filter by the same
      // billtype and acfrom the page was opened with.
      Context["AcTotalFromDataSource"] = new AcTotalFromDataSource(PageParams);
      //公式定义 只允许删除用户自定义的公式
      Context["billtype"] = PageParams["billtype"];
      // createEnable is false only when billtype reads as 159 and true for every other value.
      Context["createEnable"] = PageParams.GetValue<int>("billtype") != 159;
    }

    /// <summary>
    /// 删除账单金额
    /// </summary>
    /// <param name="name">删除账单名称</param>
    /// <param name="billtype">账单类型</param>
    /// <returns>删除成功返回true</returns>
    [WebMethod]
    public bool Del(string name, int billtype)
    {
      using (DbHelper dbHelper = AppUtils.CreateDbHelper())
      {
        // A null name becomes empty, and each single quote is doubled so the name can sit inside
        // the quoted SQL literals below; for example a'b becomes a''b.
        var safeName = (name ?? string.Empty).Replace("'", "''");
        //不允许删除系统默认公式
        var sql = string.Format("SELECT Sysrow FROM dbo.Ac_BillMoney_List WHERE FullName = '{0}' AND BillType = {1}", safeName, billtype);
        // First guard: CheckError is given the condition that the matching row's Sysrow is 1, with
        // the message that default amount fields cannot be deleted.
        AppUtils.CheckError(dbHelper.ExecuteIntSQL(sql) == 1, "系统默认金额字段不能删除！");
        //不允许删除正在使用的公式
        var strSql = new StringBuilder();
        // Second guard: looks for any auditing template of this bill type whose detail rows use
        // this formula's Express; the query yields 1 when at least one such row exists.
        strSql.Append("SELECT TOP 1 1 FROM dbo.Ac_Auditing_Template a  ");
        strSql.Append("INNER JOIN dbo.Ac_Auditing_Template_Detail b ON a.AtId = b.Atid ");
        strSql.AppendFormat("INNER JOIN dbo.Ac_BillMoney_List c ON b.Express = c.Express AND c.FullName = '{0}' ", safeName);
        strSql.AppendFormat("WHERE a.BillType = {0}", billtype);
        AppUtils.CheckError(dbHelper.ExecuteIntSQL(strSql.ToString()) == 1, "金额字段已被使用，无法删除！");
        //sysrow 为0的才能删除
        var sqlDel = string.Format("DELETE FROM dbo.Ac_BillMoney_List WHERE FullName = '{0}' AND sysrow = 0 AND BillType = {1}", safeName, billtype);
        // The delete also requires sysrow = 0, so a system row is kept even if it passed the first
        // guard; a name with no match deletes nothing and still returns true.
        try
        {
          dbHelper.ExecuteNonQuerySQL(sqlDel);
          return true;
        }
        catch (Exception)
        {
          // Any database error is replaced by one generic failure message, so the underlying
          // exception detail does not reach the caller.
          throw new Exception("删除自定义公式失败！");
        }
      }
    }
  }

  /// <summary>
  /// 账单金额
  /// </summary>
  [Serializable]
  public class AcTotalFromDataSource : XWDbPagerDataSource
  {
    /// <summary>
    /// Connects through UserInfo.ConnectionString and keeps the page parameters as queryParams for
    /// DoQuery.
    /// </summary>
    public AcTotalFromDataSource(IHashObject pageParams)
      : base(UserInfo.ConnectionString)
    {
      queryParams = pageParams;
    }

    /// <summary>
    /// 完成报表数据的查询
    /// </summary>
    /// <param name="dbHelper">数据库助手类</param>
    /// <returns>查询的结果集</returns>
    protected override DataTable DoQuery(DbHelper dbHelper)
    {
      //acfrom=2 应收付页面引用 acfrom=6 每月账账户资金页面引用
      var sql = string.Format("select * from Ac_BillMoney_List where billtype={0}", queryParams.GetValue<int>("billtype"));
      //只取总金额相关的公式
      if (queryParams.GetValue<int>("acfrom") == 2)
      {
        // For the receivables page (acfrom 2), bill types that CheckExists finds in the list
        // 4,66,189,190,158 keep only the 'total' formula; any other type keeps only
        // 'totalinmoney'.
        if (!AppUtils.CheckExists(queryParams.GetValue<string>("billtype"), "4,66,189,190,158"))
        {
          sql += " AND Express = 'totalinmoney'";
        }
        else sql += " AND Express = 'total'";
      }

      // Bill type 159 is narrowed again whatever acfrom is: the monthly account-funds page (acfrom
      // 6) gets 'j_total', any other caller gets 'd_total'.
      if (queryParams.GetValue<int>("billtype") == 159)
      {
        if (queryParams.GetValue<int>("acfrom") == 6)
        {
          sql += " AND Express = 'j_total' ";
        }
        else
        {
          sql += " AND Express = 'd_total' ";
        }
      }
      DataTable dtFormulaList = AppUtilsFunction.ExecuteSQL(sql);
      return dtFormulaList;
    }
  }


  /// <summary>
  /// 账单金额
  /// </summary>
  [NeedLogin]
  public class AcTotalExpressService : PageService
  {
    public override void Initialize()
    {
      base.Initialize();
      Context["billtype"] = PageParams["billtype"];
      // values holds every formula of the bill type with its fullname, express and content,
      // ordered by fullname, for use in the page script.
      Context["values"] = GetListValues(PageParams.GetValue<int>("billtype"));
    }

    /// <summary>
    /// 获取JS变量数据
    /// </summary>
    /// <param name="billtype">账单类型</param>
    /// <returns>fullname="全称", express="公式"</returns>
    private IHashObjectList GetListValues(int billtype)
    {
      using (DbHelper dbHelper = AppUtils.CreateDbHelper())
      {
        // billtype is an int, so formatting it into the text can only add digits.
        var cmdText = string.Format("select fullname,express,content from Ac_BillMoney_List where billtype={0} order by fullname ", billtype);
        return dbHelper.Select(cmdText);
      }
    }
    /// <summary>
    /// 保存公式
    /// </summary>
    /// <param name="expName">公式名称</param>
    /// <param name="billtype">单据类型</param>
    /// <param name="sql">表达式</param>
    /// <param name="content">说明</param>
    /// <returns>成功 true; 反之 false;</returns>
    [WebMethod]
    public bool saveExpress(string expName, string billtype, string sql, string content)
    {
      var bSave = false;
      //验证公式名称是否重复
      if (checkExistsFullName(expName, billtype))
      {
        throw new Exception("公式名称已存在，请确认！");
      }
      using (DbHelper dbHelper = AppUtils.CreateDbHelper())
      {
        dbHelper.AddParameter("@billtype", billtype);
        dbHelper.AddParameter("@fullname", expName);
        // The expression is stored wrapped in parentheses, so a+b is saved as (a+b).
        dbHelper.AddParameter("@express", "(" + sql + ")");
        dbHelper.AddParameter("@content", content);
        dbHelper.ExecuteNonQuerySQL("insert into Ac_BillMoney_List(billtype,fullname,express,content)values(@billtype,@fullname,@express,@content)");
      }
      // The result is never false: a duplicate name or a failed insert surfaces as an exception
      // instead.
      bSave = true;
      return bSave;
    }

    private Boolean checkExistsFullName(String expName, String billtype)
    {
      using (DbHelper dbHelper = AppUtils.CreateDbHelper())
      {
        dbHelper.AddParameter("@billtype", billtype);
        dbHelper.AddParameter("@expname", expName);
        DataTable dt = dbHelper.ExecuteSQL("select * from Ac_BillMoney_List where billtype = @billtype and fullname = @expname");
        // Any matching row counts as a duplicate, whether there is one or several.
        return dt.Rows.Count > 0;
      }
    }
  }


  /// <summary>
  /// 所属部门
  /// </summary>
  [NoNeedLogin]
  public class AccountStypeInputService : PageService
  {
    public override void Initialize()
    {
      base.Initialize();
    }
  }

  /// <summary>
  /// 部门--所属部门
  /// </summary>
  [NeedLogin]
  public class AccountStypeDtypeInputService : PageService
  {
    public override void Initialize()
    {
      base.Initialize();
    }
  }
}
