/*
 * Maps report parameters onto the GetBuyOrderDetails stored procedure and returns its table. Every
 * value is read through GetValue. querymethod and the four dates are read without a default, while
 * the remaining filters fall back to "", 0, true or -1 when absent.
 */
using Galbenia.Web.Script;
using System;
using System.Data;

namespace CarpaServer.Report
{
    public class BuyOrderDetailDataSourceHelper
    {
        /// <summary>
        /// Supplied by the data source. This class only adds parameters to it and runs the
        /// procedure on it.
        /// </summary>
        private DbHelper dbHelper;

        public BuyOrderDetailDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }
        public DataTable DoQuery(IHashObject param)
        {
            //1、添加参数
            dbHelper.AddParameter("@QueryMethod", param.GetValue<string>("querymethod"));
            // Stopped items are included unless containsstop is given as false.
            dbHelper.AddParameter("@IsContainStop", param.GetValue<bool>("containsstop", true));
            dbHelper.AddParameter("@BranchID", param.GetValue<string>("ctypeid", ""));
            dbHelper.AddParameter("@PtypeID", param.GetValue<string>("ptypeid", ""));
            dbHelper.AddParameter("@BtypeID", param.GetValue<string>("btypeid", "")); //供应商
            dbHelper.AddParameter("@KtypeID", param.GetValue<string>("ktypeid", ""));
            dbHelper.AddParameter("@EtypeID", param.GetValue<string>("etypeid", ""));
            dbHelper.AddParameter("@PriceTypeId", param.GetValue<string>("salepriceid", ""));
            dbHelper.AddParameter("@OpIds", param.GetValue<string>("opid", ""));
            // The four dates have no default and are sent as yyyy-MM-dd text, which drops any time
            // of day.
            dbHelper.AddParameter("@LDBeginDate", param.GetValue<DateTime>("billdate_s").ToString("yyyy-MM-dd"));
            dbHelper.AddParameter("@LDEndDate", param.GetValue<DateTime>("billdate_e").ToString("yyyy-MM-dd"));
            dbHelper.AddParameter("@JHBeginDate", param.GetValue<DateTime>("checktime_s").ToString("yyyy-MM-dd"));
            dbHelper.AddParameter("@JHEndDate", param.GetValue<DateTime>("checktime_e").ToString("yyyy-MM-dd"));
            dbHelper.AddParameter("@AuditStatus", param.GetValue<string>("ifaudit", "-1"));
            dbHelper.AddParameter("@CustomFieldValue", param.GetValue<string>("definename", ""));
            // Assist filters come from the keys "1" to "8" as integers, and default to 0 when
            // absent.
            dbHelper.AddParameter("@Assist1", param.GetValue<int> ("1",0)); //辅助属性
            dbHelper.AddParameter("@Assist2", param.GetValue<int> ("2",0));  
            dbHelper.AddParameter("@Assist3", param.GetValue<int> ("3",0));
            dbHelper.AddParameter("@Assist4", param.GetValue<int> ("4",0));
            dbHelper.AddParameter("@Assist5", param.GetValue<int> ("5",0));
            dbHelper.AddParameter("@Assist6", param.GetValue<int> ("6",0));
            dbHelper.AddParameter("@Assist7", param.GetValue<int> ("7",0));
            dbHelper.AddParameter("@Assist8", param.GetValue<int> ("8",0));

            // The raw comma list goes through unchanged, including names that the data source's
            // whitelists skipped.
            dbHelper.AddParameter("@ShowFields", param.GetValue<string>("ddistdetailfield", ""));
            dbHelper.AddParameter("@OperateId", AppUtils.UserInfo.UserID);

            //2、执行存储过程            
            DataTable dt = dbHelper.ExecuteProcedure("GetBuyOrderDetails");            

            return dt;
        }
    }
}
