/*
 * Binds the report filters and the current user id as parameters, runs the BranchSkuPercent
 * procedure on the DbHelper given to its constructor, and numbers the rows it returns. Missing
 * string filters default to empty strings, and containsstop defaults to 0.
 */
using System;
using System.Data;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

namespace CarpaServer.Report
{
    /// <summary>
    /// 分店SKU对比分析
    /// </summary>
    public class BranchSkuPercentDataSourceHelper
    {
        DbHelper dbHelper;

        public BranchSkuPercentDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }
        /// <summary>
        /// 执行表达式
        /// </summary>
        /// <param name="queryParams"></param>
        /// <returns></returns>
        public DataTable DoQuery(IHashObject queryParams)
        {
            // Filter keys do not always match parameter names: ctypeid feeds BCtypeid, definename
            // feeds CustDefValue, and keys "1" to "8" feed Assist1 to Assist8.
            dbHelper.AddParameter("Ptypeid", queryParams.GetValue<string>("ptypeid", ""));
            dbHelper.AddParameter("BCtypeid", queryParams.GetValue<string>("ctypeid", ""));
            dbHelper.AddParameter("Ktypeid", queryParams.GetValue<string>("ktypeid", ""));
            dbHelper.AddParameter("IsContainStop", queryParams.GetValue<int>("containsstop", 0));
            // Both dates are sent as yyyy-MM-dd text, so any time of day is dropped and the range
            // is passed at day precision.
            dbHelper.AddParameter("BillDate_s", queryParams.GetValue<DateTime>("billdate_s").ToString("yyyy-MM-dd"));
            dbHelper.AddParameter("BillDate_e", queryParams.GetValue<DateTime>("billdate_e").ToString("yyyy-MM-dd"));
            dbHelper.AddParameter("CustDefValue", queryParams.GetValue<string>("definename", ""));
            dbHelper.AddParameter("Colorid", queryParams.GetValue<string>("colorid", ""));
            dbHelper.AddParameter("Sizeid", queryParams.GetValue<string>("sizeid", ""));
            dbHelper.AddParameter("Assist1", queryParams.GetValue<string>("1", ""));
            dbHelper.AddParameter("Assist2", queryParams.GetValue<string>("2", ""));
            dbHelper.AddParameter("Assist3", queryParams.GetValue<string>("3", ""));
            dbHelper.AddParameter("Assist4", queryParams.GetValue<string>("4", ""));
            dbHelper.AddParameter("Assist5", queryParams.GetValue<string>("5", ""));
            dbHelper.AddParameter("Assist6", queryParams.GetValue<string>("6", ""));
            dbHelper.AddParameter("Assist7", queryParams.GetValue<string>("7", ""));
            dbHelper.AddParameter("Assist8", queryParams.GetValue<string>("8", ""));
            dbHelper.AddParameter("OperatorID", AppUtils.UserInfo.UserID);

            DataTable dt = dbHelper.ExecuteProcedure("BranchSkuPercent");
            dt = InitData(dt);
            return dt;
        }

        /// <summary>
        /// 初始化数据
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        private DataTable InitData(DataTable dt)
        {
            // levelorder holds each row's one-based position in the order the procedure returned
            // the rows, so the first row gets 1 and the second gets 2. It uses the same name that
            // BranchSkuPercentDataSource registers as an other field. An empty result gets the
            // column but no numbers.
            dt.Columns.Add("levelorder", typeof(Int32));           
            DataRowCollection rows = dt.Rows;
            int index = 1;
            foreach (DataRow row in rows)
            {
                row["levelorder"] = index;
                index++;
            }

            return dt;
        }
    }
}
