/*
 * Runs the RetailBillTotalAnalyse stored procedure for retail bill totals and reshapes its result.
 * DoQuery joins the two requested field lists and passes them through RemoveFields, which strips
 * the category and assist fields and puts ptypeid first. The procedure's table then goes to
 * initSource. It adds the columns assist1 to assist8 and, when ptypecategory was requested, prefix
 * columns cut from ptypeid.
 */
using System;
using System.Linq;

using Galbenia.Web.Script;
using System.Data;

namespace CarpaServer.Report
{
    public class RetailBillTotalAnalyseDataSourceHelper
    {
        private DbHelper dbHelper;
        public RetailBillTotalAnalyseDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }

        public DataTable DoQuery(IHashObject queryParams)
        {
            string dlistfield = queryParams.GetValue<string>("dlistfield", "");
            // The comma is inserted only when dlistfield has content: "a" and "b" give "a,b",
            // while "" and "b" give "b".
            string dstr = string.IsNullOrEmpty(dlistfield) ? "" : ",";
            dlistfield = string.Format("{0}{1}{2}", dlistfield, dstr, queryParams.GetValue<string>("ddistdetailfield", ""));
            dlistfield = RemoveFields(dlistfield);
            if (string.IsNullOrEmpty(dlistfield)) return new DataTable();
            dbHelper.AddParameter("ShowFields", dlistfield); ;
            dbHelper.AddParameter("Operator", AppUtils.UserInfo.UserID);                        //登陆用户ID

            dbHelper.AddParameter("Bctypeid ", queryParams.GetValue<string>("ctypeid", ""));
            dbHelper.AddParameter("BranchID ", AppUtils.UserInfo.BranchID);
            dbHelper.AddParameter("Vchtype", queryParams.GetValue<string>("vchtype", ""));
            dbHelper.AddParameter("CKprice", queryParams.GetValue<string>("salepriceid", ""));
            // Both dates are sent as text in yyyy-MM-dd form, so any time part is dropped.
            dbHelper.AddParameter("BillDate_s", queryParams.GetValue<DateTime>("billdate_s").ToString("yyyy-MM-dd"));
            dbHelper.AddParameter("BillDate_e", queryParams.GetValue<DateTime>("billdate_e").ToString("yyyy-MM-dd"));
            dbHelper.AddParameter("CustDefValue", queryParams.GetValue<string>("definename", ""));
            dbHelper.AddParameter("Ptypeid", queryParams.GetValue<string>("ptypeid", ""));
            dbHelper.AddParameter("Colorid", queryParams.GetValue<string>("colorid", ""));
            dbHelper.AddParameter("Sizeid", queryParams.GetValue<string>("sizeid", ""));
            // Assist1 to Assist8 take the values stored under the keys "1" to "8".
            dbHelper.AddParameter("Assist1",queryParams.GetValue<string>("1", ""));
            dbHelper.AddParameter("Assist2", queryParams.GetValue<string>("2", ""));
            dbHelper.AddParameter("Assist3", queryParams.GetValue<string>("3", ""));
            dbHelper.AddParameter("Assist4", queryParams.GetValue<string>("4", ""));
            dbHelper.AddParameter("Assist5", queryParams.GetValue<string>("5", ""));
            dbHelper.AddParameter("Assist6", queryParams.GetValue<string>("6", ""));
            dbHelper.AddParameter("Assist7", queryParams.GetValue<string>("7", ""));
            dbHelper.AddParameter("Assist8", queryParams.GetValue<string>("8", ""));            
            DataTable dt=dbHelper.ExecuteProcedure("RetailBillTotalAnalyse");

            DataTable todt = initSource(dt, queryParams);

            return todt;
        }
        private string RemoveFields(string fieldlists)
        {
            // Each removal matches the name only when a comma follows it. For example,
            // "ptypecategory,assist1,price" becomes "price" and then "ptypeid,price". An empty
            // list becomes "ptypeid,", and Trim turns it into "ptypeid".
            if (fieldlists.IndexOf("ptypecategory") >= 0)
            {
                fieldlists = fieldlists.Replace(string.Format("{0}{1}", "ptypecategory", ","), "");
            }
            for (int i = 1; i <= 8; i++)
            {
                fieldlists = fieldlists.Replace(string.Format("{0}{1}{2}", "assist", i, ","), "");
            }
            fieldlists = "ptypeid," + fieldlists;
            fieldlists = fieldlists.Trim(new char[] { ',' });
            return fieldlists;
        }
        private DataTable initSource(DataTable dt, IHashObject queryParams)
        {
            string fieldlists = queryParams.GetValue<string>("dlistfield");
            // Each row gets its ptypeid copied into all eight assist columns, which hold strings
            // because they are added without a type.
            for (int i = 1; i < 9; i++)
            {
                dt.Columns.Add("assist" + i);
            }
            foreach (DataRow item in dt.Rows)
            {
                for (int i = 1; i < 9; i++)
                {
                    item["assist" + i] = item["ptypeid"];
                }
            }
            if (queryParams.GetValue<string>("dlistfield", "").IndexOf("ptypecategory") >= 0)
            {
                // ptypeid holds a comma list of numbers, one per column ptypeid1, ptypeid2 and so
                // on. With no list, only ptypeid1 is made, cut at length 5.
                string[] categorylists = queryParams.GetValue<string>("ptypecategory", "").Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                if (categorylists.Length > 0)
                {
                    int i = 1;
                    foreach (string item in categorylists)
                    {
                        // An existing ptypeid{i} column is reused instead of being added again.
                        if (!dt.Columns.Contains("ptypeid" + i))
                        {
                            dt.Columns.Add("ptypeid" + i);
                        }
                        i++;
                    }
                }
                else
                    dt.Columns.Add("ptypeid1");
                foreach (DataRow item in dt.Rows)
                {
                    if (categorylists.Length > 0)
                    {
                        for (int i = 1; i <= categorylists.Length; i++)
                        {
                            // The length passed to AppUtils.Left is the list value times 5, so
                            // "1,2" gives 5 for ptypeid1 and 10 for ptypeid2. Convert.ToInt32
                            // throws on an entry that is not a number.
                            item["ptypeid" + i] = AppUtils.Left(item["ptypeid"].ToString(), Convert.ToInt32(categorylists[i - 1]) * 5);
                        }
                    }
                    else
                        item["ptypeid1"] = AppUtils.Left(item["ptypeid"].ToString(), 5);
                }
            }
            return dt;
        }
    }
}
