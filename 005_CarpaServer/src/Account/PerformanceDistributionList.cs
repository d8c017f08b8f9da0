/*
 * Page for allocating bill performance commission across employees. Initialize builds two data
 * sources from the same PageParams object: one lists bills through a procedure, the other reads
 * the PerformanceDistribution rows of one billnumberid. ClearData removes one bill's allocations.
 * QuickFpData rebuilds allocations for a comma-separated list of bills, giving each bill's full
 * net amount to the bill's own employee.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using System;
using System.Data;
using System.Web;
using System.Web.Caching;

namespace CarpaServer.Account
{
    //业绩提成单据
    [NeedLogin]
    public class PerformanceDistributionBillService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();

            // Both data sources hold the same PageParams instance, so values either constructor
            // writes are visible to the other.
            Context["PerformanceDistributionBillDataSource"] = new PerformanceDistributionDataSource(PageParams);
            Context["PerformanceDistributionMxDataSource"] = new PerformanceDistributionMxDataSource(PageParams);
            //下拉框类型
            Context["billTypes"] = AppUtils.GetBillTypeList();
        }

        /// <summary>
        /// 清除业绩数据
        /// </summary>
        /// <param name="billnumberid"></param>
        /// <returns></returns>
        [WebMethod]
        [NeedSyncProxy]
        public int ClearData(string billnumberid)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // The id is passed as a parameter, not concatenated into the SQL.
                dbHelper.AddParameter("@nbillid", billnumberid);
                dbHelper.ExecuteNonQuerySQL("delete from PerformanceDistribution where billnumberid = @nbillid");
            }

            // Returns 0 whether or not any row was deleted.
            return 0;
        }

        /// <summary>
        /// 快速分配业绩数据
        /// </summary>
        /// <param name="billnumberid"></param>
        /// <returns></returns>
        [WebMethod]
        [NeedSyncProxy]
        public int QuickFpData(string billnumberid)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@nbillid", billnumberid);
                dbHelper.AddParameter("@checke", UserInfo.UserID);
                // For input "12,15", f_split yields the rows 12 and 15. Their old allocations are
                // deleted, then one row per bill is inserted with Proportion 100 and Total =
                // totalmoney - preferencemoney, e.g. 500 - 20 = 480. An id absent from BillIndex
                // is deleted but, because of the inner join, not reinserted.
                dbHelper.ExecuteNonQuerySQL(@"delete from PerformanceDistribution where billnumberid in (select a from dbo.f_split(@nbillid,','));
                                        INSERT INTO PerformanceDistribution(BillNumberId,PTypeID,ETypeID,Proportion,Total,CreateDate,Checke,Comment)
                                        SELECT	A,
		                                        '' AS PTypeId,
		                                        B.etypeid,
		                                        100 AS Proportion,
		                                        B.totalmoney - B.preferencemoney AS Total,
		                                        CONVERT(VARCHAR(20),GETDATE(),120) AS CreateDate,
		                                        @checke AS Checke,
		                                        '' AS Comment
                                        FROM	dbo.f_split(@nbillid,',') F
                                        INNER JOIN BillIndex B ON F.A = B.BillNumberId");
            }

            // Always returns 0. A failure surfaces only as an exception from the SQL call.
            return 0;
        }
    }
    //业绩提成单据
    [Serializable]
    public class PerformanceDistributionDataSource : XWDbPagerDataSource
    {
        public PerformanceDistributionDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {

            queryParams = pageParams;
            queryParams["OperatorId"] = UserInfo.UserID;
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            return AppUtilsFunction.ExecuteProcedure("Web_QueryPerformanceDistributionBill", queryParams);
        }
    }

    //业绩提成单据分摊
    [Serializable]
    public class PerformanceDistributionMxDataSource : XWDbPagerDataSource
    {
        public PerformanceDistributionMxDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {

            queryParams = pageParams;
            queryParams["OperatorId"] = UserInfo.UserID;
            queryParams.CheckSetValue("billnumberid", "-1");
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            dbHelper.AddParameter("@billnumberid", queryParams["billnumberid"].ToString());
            // Rows with Total 0 are excluded, so bills with nothing allocated show an empty detail
            // grid.
            return dbHelper.ExecuteSQL("SELECT * FROM PerformanceDistribution WHERE Total <> 0 AND BillNumberId = @billnumberid");
        }

        public override void AddSummaryItems(SummaryItemCollection items)
        {
            // Only the total column is summed.
            items.Add("total");
        }
    }
}
