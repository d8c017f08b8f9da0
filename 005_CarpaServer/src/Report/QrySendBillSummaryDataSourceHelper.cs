/*
 * Runs the QrySendBillSummary stored procedure and reshapes its result. DoQuery first derives the
 * column list with GetShowFields and returns an empty table when that list is empty. Otherwise it
 * adds every filter from the parameter map, plus the current user's id, to the DbHelper supplied
 * at construction. The procedure's table then goes through initSource, which rescales the percent
 * columns to shares of their column sums and fills one category column per level from the ptypeid
 * value.
 */
using System;
using System.Data;
using System.Linq;
using Galbenia.Web.Script;

namespace CarpaServer.Report
{
   public class QrySendBillSummaryDataSourceHelper
    {
       /// <summary>
       /// Supplied by the caller; DoQuery adds its parameters to this helper and executes on it, so
       /// its lifetime belongs to the caller.
       /// </summary>
       private DbHelper dbHelper;
       public QrySendBillSummaryDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }
       public DataTable DoQuery(IHashObject queryParams)
       {
           string fields = GetShowFields(queryParams);
           if (string.IsNullOrEmpty(fields))
           {
               return new DataTable();
           }
           else
           {
               // Joins the send and back type lists and strips a stray comma at either end: "1,2"
               // and "" give "1,2", and both empty give "," and then "".
               string opid = queryParams.GetValue<string>("sendtype", "") + ","
                            + queryParams.GetValue<string>("backtype", "");
               if (opid.StartsWith(","))
                   opid = opid.Substring(1);

               if (opid.EndsWith(","))
                   opid = opid.Substring(0, opid.Length - 1);
               dbHelper.AddParameter("ShowFields", fields);
               dbHelper.AddParameter("branchid_ph", queryParams.GetValue<string>("branchid_ph", ""));
               dbHelper.AddParameter("branchid_sq", queryParams.GetValue<string>("branchid_sq", ""));
               dbHelper.AddParameter("ktypeid_ph", queryParams.GetValue<string>("ktypeid_ph", ""));
               dbHelper.AddParameter("ktypeid_sq", queryParams.GetValue<string>("ktypeid_sq", ""));
               dbHelper.AddParameter("etypeid", queryParams.GetValue<string>("etypeid", ""));
               dbHelper.AddParameter("vchtypeid", queryParams.GetValue<string>("vchtypeid", ""));
               dbHelper.AddParameter("opid",opid);
               dbHelper.AddParameter("containdifftotal", queryParams.GetValue<int>("containdifftotal", 0));
               dbHelper.AddParameter("salepriceid", queryParams.GetValue<string>("salepriceid", ""));
               // Dates go to the procedure as yyyy-MM-dd text, so any time of day is dropped.
               dbHelper.AddParameter("billdate_s", queryParams.GetValue<DateTime>("billdate_s").ToString("yyyy-MM-dd"));
               dbHelper.AddParameter("billdate_e", queryParams.GetValue<DateTime>("billdate_e").ToString("yyyy-MM-dd"));
               dbHelper.AddParameter("CustDefValue", queryParams.GetValue<string>("definename", ""));
               dbHelper.AddParameter("Ptypeid", queryParams.GetValue<string>("ptypeid", ""));
               // The eight assist filters are read from keys "1" to "8"; the color and size
               // filters below come from pcrec and psrec.
               dbHelper.AddParameter("Assist1", queryParams.GetValue<string>("1", ""));
               dbHelper.AddParameter("Assist2", queryParams.GetValue<string>("2", ""));
               dbHelper.AddParameter("Assist3", queryParams.GetValue<string>("3", ""));
               dbHelper.AddParameter("Assist4", queryParams.GetValue<string>("4", ""));
               dbHelper.AddParameter("Assist5", queryParams.GetValue<string>("5", ""));
               dbHelper.AddParameter("Assist6", queryParams.GetValue<string>("6", ""));
               dbHelper.AddParameter("Assist7", queryParams.GetValue<string>("7", ""));
               dbHelper.AddParameter("Assist8", queryParams.GetValue<string>("8", ""));
               dbHelper.AddParameter("Colorid", queryParams.GetValue<string>("pcrec", ""));
               dbHelper.AddParameter("Sizeid", queryParams.GetValue<string>("psrec", ""));
               dbHelper.AddParameter("OperatorID", AppUtils.UserInfo.UserID);
               // The raw procedure result is reshaped by initSource before being returned.
               DataTable dt = initSource(dbHelper.ExecuteProcedure("QrySendBillSummary"), queryParams);
               return dt;
           }
       }

       public static string GetShowFields(IHashObject queryParams)
       {
           string v = queryParams.GetValue<string>("ddistdetailfield", "");

           // Puts the chosen columns before the detail fields and wraps them in commas for
           // whole-name matching. ptypecategory is dropped when ptypeid is already chosen, and
           // otherwise replaced by ptypeid, since initSource builds the category columns from
           // ptypeid. Example: "ptypecategory,btypeid" and "qty" give "ptypeid,btypeid,qty".
           v = queryParams.GetValue<string>("dlistfield", "") + "," + v;
           v = "," + v + ",";

           if (v.Contains(",ptypecategory,")
               && v.Contains(",ptypeid,"))
               v = v.Replace(",ptypecategory,", ",");
           else
               v = v.Replace(",ptypecategory,", ",ptypeid,");

           // Strips one wrapping comma from each end.
           if (v.StartsWith(","))
               v = v.Substring(1);

           if (v.EndsWith(","))
               v = v.Substring(0, v.Length - 1);

           return v;

       }

       protected DataTable initSource(DataTable dt, IHashObject queryParams)
       {
           // The split keeps empty entries, so an empty ptypecategory still counts as one level
           // and "1,2" as two.
           string[] ptypecategory = queryParams.GetValue<string>("ptypecategory", "").Split(',');
           // Level columns ptypeid1 to ptypeidN are added only when the result carries a ptypeid
           // column.
           if (dt.Columns.Contains("ptypeid"))
           {
               for (int i = 1; i < ptypecategory.Length + 1; i++)
               {
                   dt.Columns.Add("ptypeid" + i);
               }
           }
           double percart_1 = 0;
           double percart_2 = 0;
           double percart_3 = 0;
           // The first pass sums each percent column; the second divides every row by its column's
           // sum, so values 2, 3 and 5 become 0.2, 0.3 and 0.5. A zero sum sets that column to 0
           // in every row.
           for (int i = 0; i < dt.Rows.Count; i++)
           {
               if (dt.Columns.Contains("percent_1"))
                   percart_1 += Convert.ToDouble(dt.Rows[i]["percent_1"]);
               if (dt.Columns.Contains("percent_2"))
                   percart_2 += Convert.ToDouble(dt.Rows[i]["percent_2"]);

               if (dt.Columns.Contains("percent_3"))
                   percart_3 += Convert.ToDouble(dt.Rows[i]["percent_3"]);
           }
           for (int i = 0; i < dt.Rows.Count; i++)
           {
               if (dt.Columns.Contains("percent_1"))
                   dt.Rows[i]["percent_1"] = percart_1 == 0 ? 0 : Convert.ToDouble(dt.Rows[i]["percent_1"]) / percart_1;
               if (dt.Columns.Contains("percent_2"))
                   dt.Rows[i]["percent_2"] = percart_2 == 0 ? 0 : Convert.ToDouble(dt.Rows[i]["percent_2"]) / percart_2;

               if (dt.Columns.Contains("percent_3"))
                   dt.Rows[i]["percent_3"] = percart_3 == 0 ? 0 : Convert.ToDouble(dt.Rows[i]["percent_3"]) / percart_3;
               if (dt.Columns.Contains("ptypeid"))
               {
                   // Each level column gets AppUtils.Left of the ptypeid text with length level×5:
                   // entry "2" gives 10 and an empty entry gives 5. A non-numeric entry makes
                   // Convert.ToInt32 throw.
                   for (int j = 1; j < ptypecategory.Length + 1; j++)
                   {
                       if (!string.IsNullOrEmpty(ptypecategory[j - 1]))
                           dt.Rows[i]["ptypeid" + j] = AppUtils.Left(dt.Rows[i]["ptypeid"].ToString(), (Convert.ToInt32(ptypecategory[j - 1]) * 5));
                       else
                           dt.Rows[i]["ptypeid" + j] = AppUtils.Left(dt.Rows[i]["ptypeid"].ToString(), 5);
                   }
               }
           }
           return dt;
       }

    }
}
