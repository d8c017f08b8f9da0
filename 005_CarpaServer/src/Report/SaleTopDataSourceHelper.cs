/*
 * Runs the sales ranking stored procedure FN_FZPHBAll and post-processes its table. DoQuery merges
 * the list and detail field names, strips ptypecategory and assist entries, binds every filter
 * from the parameter hash to the caller's DbHelper and passes the result through initSource.
 * initSource copies ptypeid into assist and category-level columns. It then adds share-of-sales
 * percentage columns computed over the returned rows.
 */
using System;
using System.Linq;
using System.Data;
using CarpaServer.SysUtils;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

namespace CarpaServer.Report
{
    public class SaleTopDataSourceHelper
    {
        private DbHelper dbHelper;

        public SaleTopDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }
        
        public DataTable DoQuery(IHashObject param)
        {
            // For this operator type the branch filter is forced to the user's own branch, which
            // also overwrites ctypeid in the caller's hash.
            if (AppUtils.UserInfo.IsJmOperator)
            {
                param["ctypeid"] = AppUtils.UserInfo.BranchID.ToString();
            }

            string dlistfield = param.GetValue<string>("dlistfield", "");

            // List fields are kept only for the ptypeid method; for any other method only the
            // detail fields are sent.
            if (!param.GetValue<string>("querymethod").Equals("ptypeid"))
                dlistfield = "";

            // The separator is added only after a non-empty list part, so "ptypeid" and "saleqty"
            // give "ptypeid,saleqty". An empty detail list leaves a trailing comma, which
            // RemoveFields trims.
            string tempdlistfield = string.IsNullOrEmpty(dlistfield) ? "" : ",";
            dlistfield = string.Format("{0}{1}{2}", dlistfield, tempdlistfield, param.GetValue<string>("ddistdetailfield", ""));

            dlistfield = RemoveFields(dlistfield);
            // With nothing left to show, the procedure is not called and an empty table is
            // returned.
            if (string.IsNullOrEmpty(dlistfield))
                return new DataTable();
            // A missing parid key becomes "00000". A present but empty value becomes "00001" for
            // btypeid1 and "00000" otherwise.
            String parid = param.GetValue<string>("parid", "00000");
            if (String.IsNullOrEmpty(parid))
            {
                if (param.GetValue<string>("querymethod").Equals("btypeid1"))
                    parid = "00001";
                else
                    parid = "00000";
            }
                
            dbHelper.AddParameter("@QueryMethod", param.GetValue<string>("querymethod"));
            // Stopped entries are included unless containsstop is passed as false.
            dbHelper.AddParameter("@IsContainStop", param.GetValue<bool>("containsstop", true));


            dbHelper.AddParameter("@BranchID", param.GetValue<string>("ctypeid", ""));
            dbHelper.AddParameter("@PtypeID", param.GetValue<string>("ptypeid",""));

            

            dbHelper.AddParameter("@BtypeID", param.GetValue<string>("btypeid", ""));
            dbHelper.AddParameter("@KtypeID", param.GetValue<string>("ktypeid", ""));
            dbHelper.AddParameter("@EtypeID", param.GetValue<string>("etypeid", ""));
            dbHelper.AddParameter("@PriceTypeId", param.GetValue<string>("salepriceid", ""));
            dbHelper.AddParameter("@SaleType", param.GetValue<string>("SaleType", ""));

            dbHelper.AddParameter("@StartDate", param.GetValue<DateTime>("billdate_s").ToString("yyyy-MM-dd"));
            dbHelper.AddParameter("@EndDate", param.GetValue<DateTime>("billdate_e").ToString("yyyy-MM-dd"));
            dbHelper.AddParameter("@CustomFieldValue", param.GetValue<string>("definename", ""));

            dbHelper.AddParameter("@ParId", parid);

            // Color, size and the assist filters keyed "1" to "8" are bound as integers, 0 when
            // absent.
            dbHelper.AddParameter("@ColorId", param.GetValue<int>("ColorId", 0));
            dbHelper.AddParameter("@SizeId", param.GetValue<int>("SizeId", 0));
            dbHelper.AddParameter("@Assist1", param.GetValue<int>("1", 0));
            dbHelper.AddParameter("@Assist2", param.GetValue<int>("2", 0));
            dbHelper.AddParameter("@Assist3", param.GetValue<int>("3", 0));
            dbHelper.AddParameter("@Assist4", param.GetValue<int>("4", 0));
            dbHelper.AddParameter("@Assist5", param.GetValue<int>("5", 0));
            dbHelper.AddParameter("@Assist6", param.GetValue<int>("6", 0));
            dbHelper.AddParameter("@Assist7", param.GetValue<int>("7", 0));
            dbHelper.AddParameter("@Assist8", param.GetValue<int>("8", 0));
            dbHelper.AddParameter("@ShowFields", dlistfield);
            dbHelper.AddParameter("@OperateId", AppUtils.UserInfo.UserID);
            // initSource receives the same parameter hash and reads dlistfield, ptypecategory and
            // ddistdetailfield from it.
            DataTable dt = initSource(dbHelper.ExecuteProcedure("FN_FZPHBAll"), param);
            return dt;
        }

        /// <summary>
        /// Puts ptypeid in front when it is absent and assist or category entries are requested,
        /// then removes "ptypecategory," and "assist1," to "assist8," and trims the outer commas.
        /// For example, "assist2,ptypecategory,saleqty" becomes
        /// "ptypeid,assist2,ptypecategory,saleqty" and then "ptypeid,saleqty". Each removal looks
        /// for the name followed by a comma.
        /// </summary>
        private string RemoveFields(string fieldlists)
        {
            if (fieldlists.IndexOf("ptypeid") == -1 && (fieldlists.IndexOf("assist") != -1 || fieldlists.IndexOf("ptypecategory") != -1)) 
                fieldlists = string.Format("{0}{1}", "ptypeid,", fieldlists);
            if (fieldlists.IndexOf("ptypecategory,") >= 0)
            {
                fieldlists = fieldlists.Replace("ptypecategory,", "");
            }            
            for (int i = 1; i <= 8; i++)
            {
                fieldlists = fieldlists.Replace(string.Format("{0}{1}{2}", "assist", i, ","), "");
            }
            fieldlists = fieldlists.Trim(',');
            return fieldlists;
        }

        private DataTable initSource(DataTable dt,IHashObject queryParams)
        {
            String queryfield = queryParams.GetValue<string>("dlistfield");
            // Post-processing of these columns runs only when the procedure returns a ptypeid
            // column. Each of assist1 to assist8 is added as a string column holding the row's
            // ptypeid value.
            if (dt.Columns.Contains("ptypeid"))
            {
                for (int i = 1; i < 9; i++)
                {
                    dt.Columns.Add("assist" + i);
                }
                foreach (DataRow row in dt.Rows)
                {
                    for (int i = 1; i < 9; i++)
                    {
                        row["assist" + i] = row["ptypeid"];
                    }
                }
                if (queryParams.GetValue<string>("dlistfield", "").IndexOf("ptypecategory") >= 0)
                {
                    // Each category entry is a level number, and column ptypeidN receives
                    // AppUtils.Left of ptypeid with length entry × 5, so entries "1,3" pass 5 and
                    // 15. With no entries, a single ptypeid1 column gets length 5.
                    var ss = queryParams.GetValue<string>("ptypecategory", "").Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                    if (ss.Length > 0)
                    {
                        int sscount = 1;
                        foreach (string s in ss)
                        {
                            dt.Columns.Add("ptypeid" + sscount);
                            sscount++;
                        }
                    }
                    else dt.Columns.Add("ptypeid1");
                    foreach (DataRow row in dt.Rows)
                    {
                        if (ss.Length > 0)
                        {
                            for (int i = 1; i <= ss.Length; i++)
                            {
                                row["ptypeid" + i] = AppUtils.Left(row["ptypeid"].ToString(), Convert.ToInt32(ss[i - 1]) * 5);
                            }
                        }
                        else
                            row["ptypeid1"] = AppUtils.Left(row["ptypeid"].ToString(), 5);
                    }
                }
            }

            ///计算百分比
            String fieldlists=queryParams.GetValue<string>("ddistdetailfield", "");
            // Both sums cover only the rows returned here, so the percentages are shares within
            // this result.
            decimal totalsaletotal = 0;
            decimal totalcosttotal = 0;
            foreach (DataRow row in dt.Rows)
            {
                totalsaletotal += Convert.ToDecimal(row["SaleTotal"]);
                totalcosttotal += Convert.ToDecimal(row["CostTotal"]);
            }
            // The Contains check is case-sensitive on the raw detail list. When the sales sum is
            // zero, the column is still added but left empty, which avoids a division by zero.
            // Rows with sales of 30 and 70 get 30 and 70.
            if (fieldlists.Contains("SaleTotalBz"))
            {
                dt.Columns.Add(new DataColumn("SaleTotalBz", typeof(decimal)));
                if (totalsaletotal != 0)
                {
                    foreach (DataRow row in dt.Rows)
                    {
                        row["SaleTotalBz"] = Convert.ToDecimal(row["SaleTotal"]) / totalsaletotal * 100;
                    }
                }
            }
            if (fieldlists.Contains("MlBz"))
            {
                dt.Columns.Add(new DataColumn("MlBz", typeof(decimal)));
                if (totalsaletotal != 0)
                {
                    foreach (DataRow row in dt.Rows)
                    {
                        // Margin share is the row's sales minus its cost over total sales: sales
                        // 30 and cost 20 against a total of 100 give 10.
                        row["MlBz"] = (Convert.ToDecimal(row["SaleTotal"]) - Convert.ToDecimal(row["CostTotal"])) / totalsaletotal * 100;
                    }
                }
            }
            return dt;
        }
    }

}
