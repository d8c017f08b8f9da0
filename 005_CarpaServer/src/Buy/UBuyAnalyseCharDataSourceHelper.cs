/*
 * Runs the FZBuyAnalyseiChar procedure for a purchase analysis chart and tidies its result.
 * DoQuery writes defaults for mode and ifstop into queryParams, binds the filters, and passes the
 * returned table to FormatData. FormatData rewrites decimal columns captioned qty or total through
 * AppUtils.FormatNumberZero and drops the bqty and btotal columns.
 */
using System;
using System.Data;

using Galbenia.Web.Script;
using Math = System.Math;

namespace CarpaServer.Buy
{
  public class UBuyAnalyseCharDataSourceHelper
  {
    DbHelper dbHelper;

    public UBuyAnalyseCharDataSourceHelper(DbHelper dbHelper)
    {
      this.dbHelper = dbHelper;
    }

    public DataTable DoQuery(IHashObject queryParams)
    {
      // A missing mode defaults to attrib1; like ifstop below, the value is written back into the
      // caller's queryParams.
      if (!queryParams.ContainsKey("mode"))
      {
        queryParams["mode"] = "attrib1";
      }
      // DisplayStoped is cast straight to bool, so it must hold a boolean value; false sends
      // ifstop 0 and true sends 1.
      if (!(bool)queryParams["DisplayStoped"])
      {
        queryParams["ifstop"] = 0;
      }
      else
      {
        queryParams["ifstop"] = 1;
      }
      dbHelper.AddParameter("cMode", queryParams["mode"].ToString());
      dbHelper.AddParameter("Ptypeid", queryParams["ptypeid"].ToString());
      dbHelper.AddParameter("btypeid", queryParams["btypeid"].ToString());
      dbHelper.AddParameter("szStartDate", queryParams["StartDate"].ToString());
      dbHelper.AddParameter("szEndDate", queryParams["Enddate"].ToString());
      dbHelper.AddParameter("ifstop", queryParams["ifstop"].ToString());
      // priceMode is sent as an empty string.
      dbHelper.AddParameter("priceMode", "");
      dbHelper.AddParameter("szKtypeid", queryParams["ktypeid"].ToString());

      // An empty otypeidN becomes -1, otherwise the page value passes through, e.g. "" gives -1.
      dbHelper.AddParameter("attrib1", queryParams["otypeid1"].ToString() == "" ? -1 : queryParams["otypeid1"]);
      dbHelper.AddParameter("attrib2", queryParams["otypeid2"].ToString() == "" ? -1 : queryParams["otypeid2"]);
      dbHelper.AddParameter("attrib3", queryParams["otypeid3"].ToString() == "" ? -1 : queryParams["otypeid3"]);
      dbHelper.AddParameter("attrib4", queryParams["otypeid4"].ToString() == "" ? -1 : queryParams["otypeid4"]);
      dbHelper.AddParameter("attrib5", queryParams["otypeid5"].ToString() == "" ? -1 : queryParams["otypeid5"]);
      dbHelper.AddParameter("attrib6", queryParams["otypeid6"].ToString() == "" ? -1 : queryParams["otypeid6"]);
      dbHelper.AddParameter("attrib7", queryParams["otypeid7"].ToString() == "" ? -1 : queryParams["otypeid7"]);
      dbHelper.AddParameter("attrib8", queryParams["otypeid8"].ToString() == "" ? -1 : queryParams["otypeid8"]);

      // Here the value mapped to -1 is "0" rather than empty; any other parent id is sent
      // unchanged.
      dbHelper.AddParameter("Assist1TypeID", queryParams["otypeParentId1"].ToString() == "0" ? -1 : queryParams["otypeParentId1"]);
      dbHelper.AddParameter("Assist2TypeID", queryParams["otypeParentId2"].ToString() == "0" ? -1 : queryParams["otypeParentId2"]);
      dbHelper.AddParameter("Assist3TypeID", queryParams["otypeParentId3"].ToString() == "0" ? -1 : queryParams["otypeParentId3"]);
      dbHelper.AddParameter("Assist4TypeID", queryParams["otypeParentId4"].ToString() == "0" ? -1 : queryParams["otypeParentId4"]);
      dbHelper.AddParameter("Assist5TypeID", queryParams["otypeParentId5"].ToString() == "0" ? -1 : queryParams["otypeParentId5"]);
      dbHelper.AddParameter("Assist6TypeID", queryParams["otypeParentId6"].ToString() == "0" ? -1 : queryParams["otypeParentId6"]);
      dbHelper.AddParameter("Assist7TypeID", queryParams["otypeParentId7"].ToString() == "0" ? -1 : queryParams["otypeParentId7"]);
      dbHelper.AddParameter("Assist8TypeID", queryParams["otypeParentId8"].ToString() == "0" ? -1 : queryParams["otypeParentId8"]);

      dbHelper.AddParameter("Branchid", queryParams["ctypeid"].ToString());
      // OperatorId is bound as the user id itself, while OpId2 and OpId3 are passed through from
      // the page untouched.
      dbHelper.AddParameter("OperatorId", AppUtils.UserInfo.UserID);
      dbHelper.AddParameter("OpId2", queryParams["Opid2"]);
      dbHelper.AddParameter("OpId3", queryParams["Opid3"]);
      DataTable dt = dbHelper.ExecuteProcedure("FZBuyAnalyseiChar");
      return FormatData(dt);
    }
    private DataTable FormatData(DataTable table)
    {
      foreach (DataRow row in table.Rows)
      {
        foreach (DataColumn col in table.Columns)
        {
          // Only decimal columns whose Caption is exactly qty or total are rewritten, with 4 for
          // quantities and 2 for totals; an unset Caption reads as the column name.
          if (col.DataType == typeof(decimal))
          {
            if (col.Caption == "qty")
            { row[col] = AppUtils.FormatNumberZero(row[col].ToString(), "qty", 4); }
            if (col.Caption == "total")
            { row[col] = AppUtils.FormatNumberZero(row[col].ToString(), "total", 2); }
          }
        }
      }
      //移除bqty
      if (table.Columns.Contains("bqty"))
      {
        table.Columns.Remove("bqty");
      }
      //移除btotal
      if( table.Columns.Contains("btotal"))
      {
        table.Columns.Remove("btotal");
      }
      return table;
    }

  }
}
