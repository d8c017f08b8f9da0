/*
 * Supplies the per-unit order detail grid by running the FZOrderBtypeTotalDetail procedure and
 * post-processing its rows. The constructor tells the DressDbPagerDataSource base which columns
 * hold product, colour, size and quantity. It also registers eight columns for subtotals and
 * summaries, and pairs six quantity columns with expansion columns. DoQuery only reaches the
 * database once the page parameters contain _stat; before that it returns an empty table.
 * DoAfterLoad then fills two completion percentages on each row before handing the table to the
 * base.
 */
using System;
using System.Data;

using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

namespace CarpaServer.BillCenter
{
  [Serializable]
  [DelayQuery]
  public class QueryOrderBtypeTotalDetailDataSource : DressDbPagerDataSource
  {
    public QueryOrderBtypeTotalDetailDataSource(IHashObject pageParams)
      : base(AppUtils.ConnectionString)
    {
      queryParams = pageParams;
      // These names refer to columns of the procedure's result, which the base reads to identify
      // product, colour and size ids and the quantity.
      FieldSettings.PtypeIdField = "ptypeid";
      FieldSettings.ColorIdField = "pctypeid";
      FieldSettings.SizeIdField = "pstypeid";
      FieldSettings.QtyField = "qty1";

      NeedSubtotalFields.Add("qty1");
      NeedSubtotalFields.Add("qty2");
      NeedSubtotalFields.Add("total1");
      NeedSubtotalFields.Add("total2");
      NeedSubtotalFields.Add("qty13");
      NeedSubtotalFields.Add("qty12");
      NeedSubtotalFields.Add("qty23");
      NeedSubtotalFields.Add("qty22");

      // Pairs each of the six subtotaled quantity columns with a numbered expansion column; total1
      // and total2 are subtotaled but get no expansion.
      AddQtyField("qty1", "qtyExpand1");
      AddQtyField("qty13", "qtyExpand2");
      AddQtyField("qty12", "qtyExpand3");
      AddQtyField("qty2", "qtyExpand4");
      AddQtyField("qty23", "qtyExpand5");
      AddQtyField("qty22", "qtyExpand6");
    }

    public override void AddSummaryItems(SummaryItemCollection items)
    {
      items.Add("qty1");
      items.Add("qty2");
      items.Add("total1");
      items.Add("total2");
      items.Add("qty13");
      items.Add("qty12");
      items.Add("qty23");
      items.Add("qty22");
    }

    protected override DataTable DoAfterLoad(DataTable table)
    {
      foreach (DataRow row in table.Rows)
      {
        // complete is qty13 as a percentage of qty1, rounded to two places with halves away from
        // zero; a zero qty1 gives 0 instead of dividing by zero. Example: qty13 = 1 and qty1 = 3
        // give 33.333…, stored as 33.33. The result table must already have complete and completeT
        // columns.
        row["complete"] = Math.Round(Convert.ToDecimal(row["qty1"]) == 0 ? 0 :
            Convert.ToDecimal(row["qty13"]) / Convert.ToDecimal(row["qty1"]) * 100, 2, MidpointRounding.AwayFromZero);
        // completeT applies the same rule to qty23 over qty2, e.g. qty23 = 5 and qty2 = 8 give
        // 62.5.
        row["completeT"] = Math.Round(Convert.ToDecimal(row["qty2"]) == 0 ? 0 :
            Convert.ToDecimal(row["qty23"]) / Convert.ToDecimal(row["qty2"]) * 100, 2, MidpointRounding.AwayFromZero);
      }
      // Rows are changed in place and the same table is passed on to the base processing.
      return base.DoAfterLoad(table);
    }

    protected override DataTable DoQuery(DbHelper dbHelper)
    {
      // Without _stat no procedure runs and an empty DataTable with no columns is returned, so
      // DoAfterLoad has no rows to loop over.
      if (queryParams.ContainsKey("_stat"))
      {
        dbHelper.AddParameter("szvchtype", queryParams["vtypeid"].ToString());//单据类别
        // The procedure parameter names differ from the page keys, e.g. StartDate feeds
        // szBeginDate and ToStartDate feeds szToBeginDate.
        dbHelper.AddParameter("szBeginDate", queryParams["StartDate"].ToString());
        dbHelper.AddParameter("szEndDate", queryParams["Enddate"].ToString());
        dbHelper.AddParameter("szToBeginDate", queryParams["ToStartDate"].ToString());
        dbHelper.AddParameter("szToEndDate", queryParams["ToEnddate"].ToString());
        dbHelper.AddParameter("szPType", queryParams["ptypeid"].ToString());
        dbHelper.AddParameter("szBType", queryParams["btypeid"].ToString());
        dbHelper.AddParameter("szEType", queryParams["etypeid"].ToString());
        dbHelper.AddParameter("szKtype", queryParams["ktypeid"].ToString());
        // include, includez and includeJ are sent as the literal 0 by this source.
        dbHelper.AddParameter("include", 0);
        //辅助属性
        dbHelper.AddParameter("attrib1", queryParams["otypeid1"].ToString() == "" ? -1 : queryParams["otypeid1"]);
        dbHelper.AddParameter("attrib2", queryParams["otypeid2"].ToString() == "" ? -1 : queryParams["otypeid2"]);
        dbHelper.AddParameter("attrib3", queryParams["otypeid3"].ToString() == "" ? -1 : queryParams["otypeid3"]);
        dbHelper.AddParameter("attrib4", queryParams["otypeid4"].ToString() == "" ? -1 : queryParams["otypeid4"]);
        dbHelper.AddParameter("attrib5", queryParams["otypeid5"].ToString() == "" ? -1 : queryParams["otypeid5"]);
        dbHelper.AddParameter("attrib6", queryParams["otypeid6"].ToString() == "" ? -1 : queryParams["otypeid6"]);
        dbHelper.AddParameter("attrib7", queryParams["otypeid7"].ToString() == "" ? -1 : queryParams["otypeid7"]);
        dbHelper.AddParameter("attrib8", queryParams["otypeid8"].ToString() == "" ? -1 : queryParams["otypeid8"]);

        // For the parent ids the input mapped to -1 is "0" rather than empty; any other value
        // passes through.
        dbHelper.AddParameter("Assist1TypeID", queryParams["otypeParentId1"].ToString() == "0" ? -1 : queryParams["otypeParentId1"]);
        dbHelper.AddParameter("Assist2TypeID", queryParams["otypeParentId2"].ToString() == "0" ? -1 : queryParams["otypeParentId2"]);
        dbHelper.AddParameter("Assist3TypeID", queryParams["otypeParentId3"].ToString() == "0" ? -1 : queryParams["otypeParentId3"]);
        dbHelper.AddParameter("Assist4TypeID", queryParams["otypeParentId4"].ToString() == "0" ? -1 : queryParams["otypeParentId4"]);
        dbHelper.AddParameter("Assist5TypeID", queryParams["otypeParentId5"].ToString() == "0" ? -1 : queryParams["otypeParentId5"]);
        dbHelper.AddParameter("Assist6TypeID", queryParams["otypeParentId6"].ToString() == "0" ? -1 : queryParams["otypeParentId6"]);
        dbHelper.AddParameter("Assist7TypeID", queryParams["otypeParentId7"].ToString() == "0" ? -1 : queryParams["otypeParentId7"]);
        dbHelper.AddParameter("Assist8TypeID", queryParams["otypeParentId8"].ToString() == "0" ? -1 : queryParams["otypeParentId8"]);
        //尺码、尺色
        dbHelper.AddParameter("Sizeid", queryParams["psrec"].ToString());
        dbHelper.AddParameter("Colorid", queryParams["pcrec"].ToString());
        // When ochildtypeid is non-empty, the value sent comes from ochildfullname, not from the
        // id itself.
        dbHelper.AddParameter("CustValue1", queryParams["ochildtypeid"].ToString() == "" ? "全部" : queryParams["ochildfullname"].ToString());//如果传进来的ochildtypeid为空,将为其赋值为"全部"

        dbHelper.AddParameter("includez", 0);
        dbHelper.AddParameter("includeJ", 0);

        // An IsJmOperator user gets mentype 2 and branchid forced to their own BranchID, ignoring
        // ctypeid; other users get mentype 0 and the ctypeid chosen on the page.
        dbHelper.AddParameter("mentype", AppUtils.UserInfo.IsJmOperator ? 2 : 0);
        dbHelper.AddParameter("branchid", AppUtils.UserInfo.IsJmOperator ? AppUtils.UserInfo.BranchID.ToString() : queryParams["ctypeid"].ToString());//门店
        dbHelper.AddParameter("AuditStatus", queryParams["AuditStatus"].ToString());
        DataTable table = dbHelper.ExecuteProcedure("FZOrderBtypeTotalDetail");
        return table;
      }
      else
      {
        return new DataTable();
      }
    }
  }
}
