/*
 * Produces a paged, summarized branch profit report through a report query wrapper supplied by the
 * base class. Each page request first rebuilds the field lists from the nested QueryParams hash,
 * then asks the wrapper for rows in a one-based range. The count and summary requests each use a
 * fresh wrapper on their own connection. A separate helper runs FZBranchProfitStat directly from a
 * parameter hash, binding the dates, filters and assist values.
 */
namespace CarpaServer.Report
{
    using Galbenia.Web.Script;
    using Galbenia.XiWa.Script;
    using CarpaServer.DbPage;
    using System;
    using System.Data;

    [Serializable, DelayQuery]
    public class BranchProfitStatDataSource : SpDrpDbPagerDataSource, CarpaServer.SysUtils.IReportTemplate
    {
        #region IReportTemplate 成员

        /// <summary>
        /// A new hash is built on each read, so it reflects the current user's limits at that
        /// moment.
        /// </summary>
        public IHashObject ReportPowerList
        {
            get
            {
                //打印预览  UserLimit.JGYLTJFX_DY;
                //打印  UserLimit.JGYLTJFX_DY;
                //查看采购成本价  UserLimit.JGYLTJFX_CBCK;
                IHashObject reportPower = new HashObject();
                reportPower.Add("ReportPrintEnable", UserLimit.JGYLTJFX_DY);
                reportPower.Add("JGYLTJFX_CBCK", UserLimit.JGYLTJFX_CBCK);

                return reportPower;
            }
        }

        #endregion

        public BranchProfitStatDataSource()
            : base(AppUtils.UserInfo.ConnectionString)
        {
        }

        /// <summary>
        /// The dbHelper argument is not used. The query runs on a new connection that is disposed
        /// when the block ends.
        /// </summary>
        protected override DataTable DoQuery(DbHelper dbHelper, int first, int count)
        {
            InitField(queryParams.GetValue<IHashObject>("QueryParams"));
            using (DbHelper dbHelper1 = AppUtils.CreateDbHelper())
            {
                global::CarpaClient.SysUtils.ReportQueryWrapper reportQueryWrapper = GetReportQueryWrapper(true);
                // first is zero-based, and the range passed is one-based and spans count records:
                // first 20 and count 20 request records 21 to 40.
                reportQueryWrapper.AddDataRecodeRange(first + 1, first + count);
                return reportQueryWrapper.ExecuteDataProc(dbHelper1);
            }
        }

        /// <summary>
        /// Unlike DoQuery, this does not rebuild the field lists first. The wrapper works with the
        /// fields as they currently stand on this instance.
        /// </summary>
        protected override int GetItemsCount()
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                global::CarpaClient.SysUtils.ReportQueryWrapper reportQueryWrapper = GetReportQueryWrapper(true);
                return reportQueryWrapper.ExecuteDataCountProc(dbHelper);
            }
        }

        protected override DataTable GetSummary()
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                global::CarpaClient.SysUtils.ReportQueryWrapper reportQueryWrapper = GetReportQueryWrapper(true);
                // The same eight columns are always requested for server-side totals, whatever
                // fields were chosen.
                reportQueryWrapper.AddSummaryParam(new string[] { "qty", "total", "costtotal", "taxmoney", "tax_total", "profit", "costmoney", "netprofit" });
                return reportQueryWrapper.ExecuteDataSummaryProc(dbHelper);
            }
        }

        //初始化字段
        private void InitField(IHashObject queryData)
        {
            // Clearing all four lists first makes each call start from an empty set rather than
            // adding to fields from an earlier call.
            ClearDimensionField();
            ClearOtherFields();
            ClearQtyFields();
            ClearTotalFields();

            AddDimensionField("branchid");
            AddTotalField("TaxMoney");
            AddTotalField("Profit");
            AddTotalField("NetProfit");
            AddTotalField("CostMoney");
            AddQtyField("qty");
            AddTotalField("total");
            AddTotalField("costtotal");
            AddTotalField("tax_total");
            AddTotalField("netprofit");

            // branchid is added above in every case, and added again here whenever no subtotal
            // field mentions branch. For example, an empty SubtotalField sets the default subtotal
            // to branchid_bcusercode.
            if (string.IsNullOrEmpty(SubtotalField) || !SubtotalField.Contains("branch"))
            {
                AddDimensionField("branchid");
                SetDefaultSubTotalField("branchid_bcusercode");
            }
        }
    }

    public class BranchProfitStatDataSourceHelper
    {
        private DbHelper dbHelper;

        public BranchProfitStatDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }

        public DataTable DoQuery(IHashObject param)
        {
            // For a user whose IsJmOperator is set, the branch filter is replaced with the user's
            // own branch. The caller's hash changes too, because it is written in place.
            if (AppUtils.UserInfo.IsJmOperator)
            {
                param["ctypeid"] = AppUtils.UserInfo.BranchID.ToString();
            }
            dbHelper.AddParameter("@QueryMethod", param.GetValue<string>("querymethod")); 
            dbHelper.AddParameter("@IsContainStop", param.GetValue<bool>("containsstop",true)); 
            dbHelper.AddParameter("@BranchID", param.GetValue<string>("ctypeid","")); 
            dbHelper.AddParameter("@PtypeID", param.GetValue<string>("ptypeid","")); 
            dbHelper.AddParameter("@EtypeID", param.GetValue<string>("etypeid",""));  
            // Both dates are sent as yyyy-MM-dd strings. They are read without a default, unlike
            // most of the other keys.
            dbHelper.AddParameter("@LDBeginDate", param.GetValue<DateTime>("billdate_s").ToString("yyyy-MM-dd")); 
            dbHelper.AddParameter("@LDEndDate", param.GetValue<DateTime>("billdate_e").ToString("yyyy-MM-dd"));  
            dbHelper.AddParameter("@CustomFieldValue", param.GetValue<string>("definename",""));  
            // The eight assist values come from the keys "1" to "8", each defaulting to 0.
            dbHelper.AddParameter("@Assist1", param.GetValue<int>("1",0)); 
            dbHelper.AddParameter("@Assist2", param.GetValue<int>("2",0));  
            dbHelper.AddParameter("@Assist3", param.GetValue<int>("3",0)); 
            dbHelper.AddParameter("@Assist4", param.GetValue<int>("4",0)); 
            dbHelper.AddParameter("@Assist5", param.GetValue<int>("5",0)); 
            dbHelper.AddParameter("@Assist6", param.GetValue<int>("6",0)); 
            dbHelper.AddParameter("@Assist7", param.GetValue<int>("7",0));  
            dbHelper.AddParameter("@Assist8", param.GetValue<int>("8",0));  
            dbHelper.AddParameter("@ShowFields", param.GetValue<string>("ddistdetailfield",""));  
            dbHelper.AddParameter("@OperateId", AppUtils.UserInfo.UserID);
            DataTable dt = dbHelper.ExecuteProcedure("FZBranchProfitStat");
            return dt;
        }
    }
}
