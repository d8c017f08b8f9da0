/*
 * Runs the FNOrderPtype procedure for the purchase product order grid. DoQuery first defaults
 * ochildfullname, then binds the page filters and fixed values as procedure parameters and returns
 * the procedure's table unchanged.
 */
using System.Data;

using Galbenia.Web.Script;

namespace CarpaServer.Buy
{
  public class BuyPtypeOrderDataSourceHelper
  {
    DbHelper dbHelper;

    public BuyPtypeOrderDataSourceHelper(DbHelper dbHelper)
    {
      this.dbHelper = dbHelper;
    }

    public DataTable DoQuery(IHashObject queryParams)
    {
      //如果传进来的ochildfullname为空,将为其赋值为"全部"
      if (!queryParams.ContainsKey("ochildfullname"))
      {
        queryParams["ochildfullname"] = "全部";
      }
      else
      {
        if (queryParams["ochildfullname"] == null || queryParams["ochildfullname"].ToString() == "")
        {
          queryParams["ochildfullname"] = "全部";
        }
      }
      // The voucher type is fixed at 7 here instead of coming from the page; szKType2 and
      // branchid2 are sent empty and flag as 1.
      dbHelper.AddParameter("@szvchtype", 7);
      dbHelper.AddParameter("@szBeginDate", queryParams["startdate"]);
      dbHelper.AddParameter("@szEndDate", queryParams["enddate"]);
      dbHelper.AddParameter("@szToBeginDate", queryParams["jhstartdate"]);
      dbHelper.AddParameter("@szToEndDate", queryParams["jhenddate"]);
      dbHelper.AddParameter("@szPType", queryParams["ptypeid"]);
      dbHelper.AddParameter("@szBType", queryParams["btypeid"]);
      dbHelper.AddParameter("@szEType", queryParams["etypeid"]);
      dbHelper.AddParameter("@szKType2", "");
      dbHelper.AddParameter("@szKType", queryParams["ktypeid"]);
      dbHelper.AddParameter("@include", queryParams["IncludeB"]);
      dbHelper.AddParameter("@CustValue1", queryParams["ochildfullname"]);
      dbHelper.AddParameter("@branchid2", "");
      dbHelper.AddParameter("@branchid", queryParams["ctypeid"]);
      dbHelper.AddParameter("@AuditStatus", queryParams["AuditStatus"].ToString());
      // OperatorId is the logged-in user's id, not a page value.
      dbHelper.AddParameter("@OperatorId", AppUtils.UserInfo.UserID.ToString());
      dbHelper.AddParameter("@flag", 1);
      dbHelper.AddParameter("OpId2", queryParams["Opid2"]);

      DataTable table = new DataTable();
      table = dbHelper.ExecuteProcedure("FNOrderPtype");

      return table;
    }
  }
}
