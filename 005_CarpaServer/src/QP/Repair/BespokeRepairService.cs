/*
 * Backs the repair front-desk booking page. Initialize gives the page three pager data sources,
 * for booking bills, their repair items and their goods, and each runs its stored procedure on
 * every page turn. DelBill passes a list of bill ids to Qp_Gp_StopRepair. All three sources are
 * built from the same PageParams object and write into it, so after Initialize that object carries
 * both OperatorId and BillNumberId "-1", and every source queries with both keys. Each source sums
 * its own columns.
 */
using System;


using Galbenia.XiWa.Script;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using System.Data;

namespace CarpaServer.QP.Repair
{
	/// <summary>
	/// 维修前台预约 允许删除的
	/// </summary>
	[NeedLogin]
    public class BespokeRepairService : PageService
	{
		public override void Initialize()
		{
			base.Initialize();
            Context["BespokeRepairDataSource"] = new BespokeRepairDataSource(PageParams);
            Context["RepairItemsDataSource"] = new RepairItemsDataSource(PageParams);
            Context["pTypeDataSource"] = new pTypeDataSource(PageParams);
        }
        /// <summary>
        /// Returns the procedure's return value unchanged; the id list string is passed through
        /// without parsing here.
        /// </summary>
        [WebMethod]
        public int DelBill(string strBillNumberIdList)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@strBillNumberIdList", strBillNumberIdList);
                return dbHelper.ExecuteReturnValueProcedure("Qp_Gp_StopRepair");
            }
        }
	}

    #region 数据源
    /// <summary>
    /// 维修前台预约初始化主信息数据源
    /// </summary>
    [Serializable]
    public class BespokeRepairDataSource : XWDbPagerDataSource
    {
        public BespokeRepairDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            queryParams = pageParams;
            // Adds the logged-in user id as OperatorId; since this is the shared page object, the
            // two detail sources see it as well.
            queryParams["OperatorId"] = UserInfo.UserID;
        }

        /// <summary>
        /// 每次翻页都会调用这个执行查询
        /// </summary>
        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            return AppUtilsFunction.ExecuteProcedure("Qp_Web_QueryBespokeRepair", queryParams);
        }
        public override void AddSummaryItems(SummaryItemCollection items)
        {
            // totalmoney is the only summary column of the booking grid.
            items.Add("totalmoney");
        }
    }
    /// <summary>
    /// 维修前台预约初始化维修项目数据源
    /// </summary>
    [Serializable][DelayQuery]
    public class RepairItemsDataSource : XWDbPagerDataSource
    {
        public RepairItemsDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            queryParams = pageParams;
            // Sets BillNumberId to "-1" in the shared parameter object, so the booking source
            // built earlier also carries this key.
            queryParams["BillNumberId"] = "-1";
        }

        /// <summary>
        /// 每次翻页都会调用这个执行查询
        /// </summary>
        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            return AppUtilsFunction.ExecuteProcedure("Qp_Web_QueryRepairItems", queryParams);
        }
        public override void AddSummaryItems(SummaryItemCollection items)
        {
            items.Add("standardmanhour");
            items.Add("total");
        }
    }
    /// <summary>
    /// 维修前台预约初始化维修商品数据源
    /// </summary>
    [Serializable][DelayQuery]
    public class pTypeDataSource : XWDbPagerDataSource
    {
        public pTypeDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            queryParams = pageParams;
            queryParams["BillNumberId"] = "-1";
        }

        /// <summary>
        /// 每次翻页都会调用这个执行查询
        /// </summary>
        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            return AppUtilsFunction.ExecuteProcedure("Qp_Web_QuerypType", queryParams);
        }
        public override void AddSummaryItems(SummaryItemCollection items)
        {
            items.Add("qty");
            // Goods total qty and total, while repair items total standardmanhour and total.
            items.Add("total");
        }
    }
    #endregion 数据源
}
