/*
 * Serves the inventory count statistics page. Initialize hands the page a pager data source and
 * the jsname value, and on each query the data source runs Web_InventoryStatistics with the page
 * parameters plus the current user id.
 */
using System;

using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using System.Data;
using Galbenia.Web.Ajax;

namespace CarpaServer.InventoryStatistics
{
	/// <summary>
	/// 盘点件数统计
	/// </summary>
	[NeedLogin]
    public class InventoryStatisticsDisplayService : PageService
	{
		public override void Initialize()
		{
			base.Initialize();

            Context["InventoryStatisticsDataSource"] = new InventoryStatisticsDataSource(PageParams);
            // Expects jsname among the page parameters and passes it on as text.
            Context["jsname"] = PageParams["jsname"].ToString();
		}
	}

	#region 数据源
    /// <summary>
    /// 盘点件数统计
    /// </summary>
    [Serializable]
    public class InventoryStatisticsDataSource : XWDbPagerDataSource
    {
        public InventoryStatisticsDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            queryParams = pageParams;
            // queryParams is the same object as the page parameters, so this opratorid key is
            // added to PageParams as well.
            queryParams["opratorid"] = UserInfo.UserID;
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            // queryParams 在这个类的构造函数里已经赋值了
            return AppUtilsFunction.ExecuteProcedure("Web_InventoryStatistics", queryParams);
        }
        public override void AddSummaryItems(SummaryItemCollection items)
        {
            items.Add("qty");
            items.Add("jstype");
            items.Add("jyl");
            items.Add("totalcost");
        }
    }
	#endregion 数据源
}
