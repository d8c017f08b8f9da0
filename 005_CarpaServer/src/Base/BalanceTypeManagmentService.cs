/*
 * Balance type management page. Initialize provides an AcBalanceTypeDataSource for the list, and
 * DoDeleted passes the client's data to Gp_AcBalanceTypeEdit.
 */
using System;
using System.Data;
using Galbenia.Web.Common;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using Galbenia.Web.Ajax;

namespace CarpaServer.Base
{
  /// <summary>
  /// 科目余额类型管理Service
  /// </summary>
  [NeedLogin]
  public class BalanceTypeManagmentService : PageService
  {
    public override void Initialize()
    {
      base.Initialize();
      this.Context["AcBalanceTypeDataSource"] = new AcBalanceTypeDataSource(base.PageParams);
    }

    [WebMethod]
    public bool DoDeleted(IHashObject data)
    {
      using (DbHelper dbHelper = AppUtils.CreateDbHelper())
      {
        // Returns true once the procedure completes; an error from it propagates to the caller
        // instead of producing false.
        dbHelper.ExecuteNonQueryProcedure("Gp_AcBalanceTypeEdit", data);
        return true;
      }
    }

  }

  /// <summary>
  /// 科目余额类型Service
  /// </summary>
  [Serializable]
  public class AcBalanceTypeDataSource : XWDbPagerDataSource
  {
    public AcBalanceTypeDataSource(IHashObject pageParams)
      : base(UserInfo.ConnectionString)
    {
      this.queryParams = pageParams;
    }

    protected override DataTable DoQuery(DbHelper dbHelper)
    {
      // The procedure is called without the stored query parameters, so the result does not depend
      // on queryParams.
      return dbHelper.ExecuteProcedure("Web_QueryAcBalanceType");
    }



  }
}
