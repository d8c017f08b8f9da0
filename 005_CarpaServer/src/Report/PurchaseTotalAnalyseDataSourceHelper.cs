/*
 * Calls the FZPurchaseTotal stored procedure for the purchase summary on a caller-supplied
 * DbHelper. DoQuery joins the list and detail field choices and passes them through RemoveFields
 * to form ShowFields. It then binds the filter values and hands the result to initSource, which
 * adds assist and product-category columns derived from ptypeid.
 */
using System;
using CarpaServer.DbPage;
using Galbenia.Web.Script;
using System.Data;
namespace CarpaServer.Report
{
    /// <summary>
    /// 采购汇总分析 查询帮助类
    /// </summary>
    public class PurchaseTotalAnalyseDataSourceHelper
    {
        /// <summary>
        /// The helper is supplied by the caller and is not disposed here.
        /// </summary>
        DbHelper dbHelper;

        public PurchaseTotalAnalyseDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }

        public DataTable DoQuery(IHashObject queryParams)
        {
            string fieldlist = queryParams.GetValue<string>("dlistfield", "");
            // The comma is added only when a list exists, so an empty list with detail "qty" gives
            // "qty".
            string fieldspl = (string.IsNullOrEmpty(fieldlist) ? "" : ",");
            fieldlist = string.Format("{0}{1}{2}", fieldlist, fieldspl, queryParams.GetValue<string>("ddistdetailfield", ""));
            fieldlist = RemoveFields(fieldlist);
            // When no field remains, an empty table comes back and the procedure is not called.
            if (string.IsNullOrEmpty(fieldlist))
                return new DataTable();

            dbHelper.AddParameter("ReferencePrice", queryParams.GetValue<string>("salepriceid", ""));
            dbHelper.AddParameter("ShowFields", fieldlist);
            dbHelper.AddParameter("Ptypeid", queryParams.GetValue<string>("ptypeid", ""));
            dbHelper.AddParameter("BCtypeid", queryParams.GetValue<string>("ctypeid", ""));
            dbHelper.AddParameter("Ktypeid", queryParams.GetValue<string>("ktypeid", ""));
            dbHelper.AddParameter("Etypeid", queryParams.GetValue<string>("etypeid", ""));
            dbHelper.AddParameter("Btypeid", queryParams.GetValue<string>("btypeid", ""));
            // The dates are sent as "yyyy-MM-dd" strings.
            dbHelper.AddParameter("BillDate_s", queryParams.GetValue<DateTime>("billdate_s").ToString("yyyy-MM-dd"));
            dbHelper.AddParameter("BillDate_e", queryParams.GetValue<DateTime>("billdate_e").ToString("yyyy-MM-dd"));
            dbHelper.AddParameter("SHType", queryParams.GetValue<string>("opid", ""));
            dbHelper.AddParameter("THType", queryParams.GetValue<string>("opid2", ""));
            dbHelper.AddParameter("pricetype", queryParams.GetValue<int>("filtertype", 0));
            // The boolean is sent as the string "1" or "0".
            dbHelper.AddParameter("IsContainStop", (queryParams.GetValue<bool>("containsstop") ? "1" : "0"));

            dbHelper.AddParameter("colorID", queryParams.GetValue<int>("pcrec", 0));
            dbHelper.AddParameter("sizeID", queryParams.GetValue<int>("psrec", 0));
            // Assist1 to Assist8 are read from the keys "1" to "8".
            dbHelper.AddParameter("Assist1", queryParams.GetValue<string>("1", ""));
            dbHelper.AddParameter("Assist2", queryParams.GetValue<string>("2", ""));
            dbHelper.AddParameter("Assist3", queryParams.GetValue<string>("3", ""));
            dbHelper.AddParameter("Assist4", queryParams.GetValue<string>("4", ""));
            dbHelper.AddParameter("Assist5", queryParams.GetValue<string>("5", ""));
            dbHelper.AddParameter("Assist6", queryParams.GetValue<string>("6", ""));
            dbHelper.AddParameter("Assist7", queryParams.GetValue<string>("7", ""));
            dbHelper.AddParameter("Assist8", queryParams.GetValue<string>("8", ""));
            // The operator is the current user's ID.
            dbHelper.AddParameter("OperatorID", AppUtils.UserInfo.UserID);


            // initSource adds the assist and category columns to the procedure's table before it
            // is returned.
            DataTable dt = initSource(dbHelper.ExecuteProcedure("FZPurchaseTotal"), queryParams);

            return dt;
        }

        private string RemoveFields(string fieldlists)
        {
            // The assist and category columns are derived from ptypeid after the call, so ptypeid
            // is requested whenever either is listed without it. "assist2,qty" becomes
            // "ptypeid,assist2,qty", and later "ptypeid,qty".
            if (fieldlists.IndexOf(@"ptypeid") == -1 &&
                (fieldlists.IndexOf(@"assist") != -1 || fieldlists.IndexOf(@"ptypecategory") != -1))
                fieldlists = string.Format("{0}{1}", @"ptypeid,", fieldlists);

            if (fieldlists.IndexOf(@"ptypecategory") >= 0)
            {
                fieldlists = fieldlists.Replace(@"ptypecategory", "");
            }
            for (int i = 1; i <= 8; i++)
            {
                // Only "assistN" followed by a comma matches, so the comma goes with the name.
                fieldlists = fieldlists.Replace(string.Format("{0}{1}{2}", @"assist", i, @","), "");
            }
            // Strips leading and trailing commas left by the removals.
            fieldlists = fieldlists.Trim(@",".ToCharArray());
            return fieldlists;
        }

        /// <summary>
        /// 初始化加权查询最后得到的数据源
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        private DataTable initSource(DataTable dt, IHashObject queryParams)
        {
            // A table without a ptypeid column comes back unchanged. Otherwise columns assist1 to
            // assist8 get copies of ptypeid. When ptypecategory is listed, one ptypeidN column is
            // added per level.
            string queryStr = queryParams.GetValue<string>("dlistfield");
            if (!dt.Columns.Contains("ptypeid"))
                return dt;
            for (int i = 1; i < 9; i++)
            {
                dt.Columns.Add("assist" + i);
            }

            foreach (DataRow dr in dt.Rows)
            {
                for (int i = 1; i < 9; i++)
                {
                    dr["assist" + i] = dr["ptypeid"];
                }
            }

            if (queryParams.GetValue<string>("dlistfield", "").IndexOf("ptypecategory") >= 0)
            {
                string[] categoryField =
                    queryParams.GetValue<string>("ptypecategory", "").Split((@",".ToCharArray()),
                                                                            StringSplitOptions.RemoveEmptyEntries);

                if (categoryField.Length > 0)
                {
                    int index1 = 1;
                    foreach (string s in categoryField)
                    {
                        dt.Columns.Add("ptypeid" + index1);
                        index1++;
                    }
                }
                else
                    dt.Columns.Add("ptypeid1");

                foreach (DataRow dr in dt.Rows)
                {
                    if (categoryField.Length > 0)
                    {
                        for (int i = 1; i <= categoryField.Length; i++)
                        {
                            // Each level value times 5 is the length passed to AppUtils.Left;
                            // levels "1,3" give 5 and 15. A non-numeric level makes
                            // Convert.ToInt32 throw.
                            dr["ptypeid" + i] = AppUtils.Left(dr["ptypeid"].ToString(),
                                                              Convert.ToInt32(categoryField[i - 1])*5);
                        }
                    }
                    else
                        dr["ptypeid1"] = AppUtils.Left(dr["ptypeid"].ToString(), 5);
                }
            }

            return dt;
        }
    }
}
