/*
 * Loads two lists of sale plans for the sale plan completion query page and stores them in Context
 * as planlist1 and planlist2. Both queries select plans from SalePlanConfig whose BranchId matches
 * the logged-in operator's Employee row, so they return the same rows and differ only in column
 * aliases: upsaleplanid and upsaleplanname versus nowsaleplanid and nowsaleplanname. Each query
 * opens and disposes its own DbHelper.
 */
using Galbenia.XiWa.Script;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.SalePlan
{
	/// <summary>
	/// 销售计划完成情况查询
	/// </summary>
	public class SalePlanFinishReportService : PageService
	{
       public override void Initialize()
        {
            base.Initialize();
            this.Context["planlist1"] = DoQuery1();
	 		this.Context["planlist2"] = DoQuery2();
        }

        //返回计划名称列表
        public IHashObjectList DoQuery1()
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                string sql =
		   @"  SELECT SalePlanID as upsaleplanid , SalePlanName as upsaleplanname FROM dbo.SalePlanConfig " + 
		   " WHERE BranchId IN (SELECT BranchId FROM dbo.Employee WHERE TypeId=@OperatorID) ";

                dbHelper.AddParameter("@OperatorID", AppUtils.UserInfo.UserID);
                return dbHelper.Select(sql);
            }
        }
	 	
	 	/// <summary>
	 	/// Same query as DoQuery1 under different aliases, run on a separate connection.
	 	/// </summary>
	 	public IHashObjectList DoQuery2()
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                string sql =
		   @"  SELECT SalePlanID as nowsaleplanid , SalePlanName as nowsaleplanname FROM dbo.SalePlanConfig " + 
		   " WHERE BranchId IN (SELECT BranchId FROM dbo.Employee WHERE TypeId=@OperatorID) ";

                dbHelper.AddParameter("@OperatorID", AppUtils.UserInfo.UserID);
                return dbHelper.Select(sql);
            }
        }
	}
}
