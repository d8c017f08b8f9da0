/*
 * Builds the parameter list for the SupplierSupplyOnTimeAnalyse procedure from the query filters
 * and the current user, and returns the procedure's table unchanged. It works on the DbHelper
 * given to its constructor and never disposes it.
 */
using System;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using System.Data;

namespace CarpaServer.Report
{
    /// <summary>
    /// 供应商供货准时分析
    /// </summary>
    public class SupplierSupplyOnTimeAnalyseDataSourceHelper
    {
        DbHelper dbHelper;
        public SupplierSupplyOnTimeAnalyseDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }

        /// <summary>
        /// 执行报表表达式
        /// </summary>
        /// <param name="queryParams"></param>
        /// <returns></returns>
        public DataTable DoQuery(IHashObject queryParams)
        {

            string strDdistdetailfield = "";
            strDdistdetailfield = queryParams.GetValue<string>("ddistdetailfield", "");
            //去掉外局汇总项的商品Id是为了防止查询用时过长，商品Id由2部分构成，用2个参数传递
            strDdistdetailfield = strDdistdetailfield.Replace("ptypeid,", "");
            // Example: "ptypeid,qty,total" loses "ptypeid," and becomes
            // "btypeid,billnumber,shtype,billdate,todate,qty,total". Only ptypeid followed by a
            // comma is removed, so a ptypeid in last place stays. An empty list leaves a trailing
            // comma, which the Trim removes.
            strDdistdetailfield = "btypeid,billnumber,shtype,billdate,todate," + strDdistdetailfield;
            strDdistdetailfield = strDdistdetailfield.Trim(new char[] { ',' });
            dbHelper.AddParameter("ShowFields", strDdistdetailfield);
            dbHelper.AddParameter("Operator", AppUtils.UserInfo.UserID);
            // BranchID is the logged-in user's branch, while QueryBranchID comes from the branchid
            // filter.
            dbHelper.AddParameter("BranchID", AppUtils.UserInfo.BranchID);
            dbHelper.AddParameter("QueryBranchID", queryParams.GetValue<string>("branchid", ""));
            dbHelper.AddParameter("BtypeID", queryParams.GetValue<string>("btypeid", ""));
            dbHelper.AddParameter("Employee", queryParams.GetValue<string>("etypeid", ""));
            dbHelper.AddParameter("Ktypeid", queryParams.GetValue<string>("ktypeid", ""));
            dbHelper.AddParameter("Ptypeid", queryParams.GetValue<string>("ptypeid", ""));
            // opid1 defaults to "0" rather than an empty string.
            dbHelper.AddParameter("SHType", queryParams.GetValue<string>("opid1", "0"));
            dbHelper.AddParameter("BillDate_s", queryParams.GetValue<DateTime>("billdate_s").ToString("yyyy-MM-dd"));
            dbHelper.AddParameter("BillDate_e", queryParams.GetValue<DateTime>("billdate_e").ToString("yyyy-MM-dd"));
            // Like the bill dates, the check dates go as yyyy-MM-dd text, so times of day are
            // dropped.
            dbHelper.AddParameter("Checktime_s", queryParams.GetValue<DateTime>("checktime_s").ToString("yyyy-MM-dd"));
            dbHelper.AddParameter("Checktime_e", queryParams.GetValue<DateTime>("checktime_e").ToString("yyyy-MM-dd"));
            dbHelper.AddParameter("CustDefValue", queryParams.GetValue<string>("definename", ""));
            dbHelper.AddParameter("CKprice", queryParams.GetValue<string>("salepriceid", ""));
            // containsstop is sent as the text "1" or "0", whereas
            // BranchSkuPercentDataSourceHelper passes an int.
            dbHelper.AddParameter("IsContainStop", queryParams.GetValue<bool>("containsstop") ? "1" : "0");
            // Keys "1" to "8" feed Assist1 to Assist8 in order, with missing keys sent as empty
            // strings.
            dbHelper.AddParameter("Assist1", queryParams.GetValue<string>("1", ""));
            dbHelper.AddParameter("Assist2", queryParams.GetValue<string>("2", ""));
            dbHelper.AddParameter("Assist3", queryParams.GetValue<string>("3", ""));
            dbHelper.AddParameter("Assist4", queryParams.GetValue<string>("4", ""));
            dbHelper.AddParameter("Assist5", queryParams.GetValue<string>("5", ""));
            dbHelper.AddParameter("Assist6", queryParams.GetValue<string>("6", ""));
            dbHelper.AddParameter("Assist7", queryParams.GetValue<string>("7", ""));
            dbHelper.AddParameter("Assist8", queryParams.GetValue<string>("8", ""));
            DataTable dt = dbHelper.ExecuteProcedure("SupplierSupplyOnTimeAnalyse");

            return dt;
        }
    }
}
