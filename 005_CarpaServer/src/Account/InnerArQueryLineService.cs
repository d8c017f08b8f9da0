/*
 * Serves the branch receivables balance report: the page service builds the data source and a
 * header hint, and the data source passes the page parameters plus the current user to a stored
 * procedure and totals one column. The other two services only run base initialization.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

namespace CarpaServer.Account
{
  /// <summary>
  /// 分支机构应收余额表
  /// </summary>
  [NeedLogin]
  public class InnerArQueryLineService : PageService
  {
    public override void Initialize()
    {
      base.Initialize();
      Context["InnerArQueryLineDataSource"] = new InnerArQueryLineDataSource(PageParams);
      // stypeid 00000 shows the all-branches label; any other id is looked up as a stype full
      // name.
      Context["hint"] = PageParams["stypeid"].ToString() == "00000" ? "分支机构：所辖分支机构" : "分支机构：" + AppUtils.GetBaseFullName("stype", PageParams["stypeid"].ToString());
    }
  }

  /// <summary>
  /// 分支机构应收余额表
  /// </summary>
  [Serializable]
  public class InnerArQueryLineDataSource : XWDbPagerDataSource
  {
    public InnerArQueryLineDataSource(IHashObject pageParams)
      : base(UserInfo.ConnectionString)
    {
      queryParams = pageParams;
      // OperatorId is always overwritten with the logged-in user's id, so a page parameter of that
      // name never reaches the query.
      queryParams["OperatorId"] = UserInfo.UserID;
    }

    /// <summary>
    /// 完成报表数据的查询
    /// </summary>
    /// <param name="dbHelper">数据库助手类</param>
    /// <returns>查询的结果集</returns>
    protected override DataTable DoQuery(DbHelper dbHelper)
    {
      // All query parameters, including OperatorId, go to Web_QueryInnerArLine.
      return AppUtilsFunction.ExecuteProcedure("Web_QueryInnerArLine", queryParams);
    }

    public override void AddSummaryItems(SummaryItemCollection items)
    {
      // The summary row sums only the total column.
      items.Add("total");
    }
  }

  [NeedLogin]
  public class InnerArHistoryQueryInputService : PageService
  {
    public override void Initialize()
    {
      base.Initialize();
    }
  }

  /// <summary>
  /// 各部门月初余额查询
  /// </summary>
  [NoNeedLogin]
  public class DepYfCxInputService : PageService
  {
    public override void Initialize()
    {
      base.Initialize();
    }
  }
}
