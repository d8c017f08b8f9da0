/*
 * Serves the product order summary list: Initialize puts the assist type list, the raw page
 * parameters and a delayed-query data source into the page context. When the query runs,
 * QueryOrderPTotalListDataSource builds a helper around the supplied DbHelper, and the helper maps
 * page parameter keys onto FZOrderPtypeTotalList, turning blank filters into sentinel values.
 * AddSummaryItems names the six columns that receive totals.
 */
using System;
using System.Data;
using CarpaServer;
using Galbenia.XiWa;
using Galbenia.Web.Script;
using System.Data.SqlClient;
using Galbenia.Web.Ajax;
using System.Web;
using Galbenia.XiWa.Script;

namespace CarpaServer.BillCenter
{
	/// <summary>
	/// 商品订货汇总统计--列表数据交互类
	/// </summary>
	public class QueryOrderPTotalListService : PageService
	{
		public override void Initialize()
		{
			base.Initialize();
			Context["title"] = "商品订货汇总统计--列表";
            Context["AssisttypeList"] = AppUtils.GetAssisttype();
            // The page parameters are exposed unchanged as obj and are also the query parameters
            // of the data source.
            Context["obj"] = PageParams;
            Context["QueryOrderPTotalListDataSource"] = new QueryOrderPTotalListDataSource(PageParams);

		}
	}

	/// <summary>
	/// 商品订货汇总统计--列表数据源类
	/// </summary>
	/// 延迟条件查询属性，当用户点击查询按钮后，才会查询
	[Serializable]
	[DelayQuery()]
    public class QueryOrderPTotalListDataSource:XWDbPagerDataSource
	{
		public QueryOrderPTotalListDataSource(IHashObject pageParams) : base(AppUtils.UserInfo.ConnectionString)
		{
			queryParams = pageParams;
		}

		protected override DataTable DoQuery(DbHelper dbHelper)
		{
            //  数据设置
            QueryOrderPTotalListDataSourceHelper helper = new QueryOrderPTotalListDataSourceHelper(dbHelper);
			// Each query builds a new helper around the DbHelper it is given, so nothing is kept
			// between queries.
			return helper.DoQuery(queryParams); // 调用公共查询方法
		}

        //  合计项
        public override void AddSummaryItems(SummaryItemCollection items)
        {
            // Totals are requested by column name for stock quantity, the three quantity columns,
            // cost total and total.
            items.Add("stockqty");
            items.Add("Qty1");
            items.Add("Qty2");
            items.Add("Qty3");
            items.Add("CostTotal");
            items.Add("Total");
        }
		
	}

	/// <summary>
	/// 商品订货汇总统计--列表数据源类帮助类
	/// </summary>
	public  class QueryOrderPTotalListDataSourceHelper
	{
		/// <summary>
		/// Owned by the caller and used only to queue parameters and run the procedure.
		/// </summary>
		private DbHelper dbHelper;

		public QueryOrderPTotalListDataSourceHelper(DbHelper dbHelper)
		{
			this.dbHelper = dbHelper;
		}

		public DataTable DoQuery(IHashObject queryParams)
		{
            dbHelper.AddParameter("szvchtype", queryParams["vtypeid"].ToString());
            dbHelper.AddParameter("szBeginDate", queryParams["StartDate"].ToString());
            dbHelper.AddParameter("szEndDate", queryParams["Enddate"].ToString());
            dbHelper.AddParameter("szPType", queryParams["ptypeid"].ToString());
            dbHelper.AddParameter("szBType", queryParams["btypeid"].ToString());
            dbHelper.AddParameter("szEType", queryParams["etypeid"].ToString());
            dbHelper.AddParameter("szKtype", queryParams["ktypeid"].ToString());

            // IncludeB is passed as the raw object, without ToString, unlike the other filters.
            dbHelper.AddParameter("include", queryParams["IncludeB"]);
            // An empty otypeidN is sent as -1; otherwise the original object is passed, so
            // otypeid1 "" gives attrib1 -1 and "12" passes "12".
            dbHelper.AddParameter("attrib1", queryParams["otypeid1"].ToString()== ""?-1:queryParams["otypeid1"]);
            dbHelper.AddParameter("attrib2", queryParams["otypeid2"].ToString() == "" ? -1 : queryParams["otypeid2"]);
            dbHelper.AddParameter("attrib3", queryParams["otypeid3"].ToString() == "" ? -1 : queryParams["otypeid3"]);
            dbHelper.AddParameter("attrib4", queryParams["otypeid4"].ToString() == "" ? -1 : queryParams["otypeid4"]);
            dbHelper.AddParameter("attrib5", queryParams["otypeid5"].ToString() == "" ? -1 : queryParams["otypeid5"]);
            dbHelper.AddParameter("attrib6", queryParams["otypeid6"].ToString() == "" ? -1 : queryParams["otypeid6"]);
            dbHelper.AddParameter("attrib7", queryParams["otypeid7"].ToString() == "" ? -1 : queryParams["otypeid7"]);
            dbHelper.AddParameter("attrib8", queryParams["otypeid8"].ToString() == "" ? -1 : queryParams["otypeid8"]);


            // For the parent ids the blank marker is "0" rather than an empty string:
            // otypeParentId2 "0" sends -1, and any other value is passed as it is.
            dbHelper.AddParameter("Assist1TypeID", queryParams["otypeParentId1"].ToString() == "0" ? -1 : queryParams["otypeParentId1"]);
            dbHelper.AddParameter("Assist2TypeID", queryParams["otypeParentId2"].ToString() == "0" ? -1 : queryParams["otypeParentId2"]);
            dbHelper.AddParameter("Assist3TypeID", queryParams["otypeParentId3"].ToString() == "0" ? -1 : queryParams["otypeParentId3"]);
            dbHelper.AddParameter("Assist4TypeID", queryParams["otypeParentId4"].ToString() == "0" ? -1 : queryParams["otypeParentId4"]);
            dbHelper.AddParameter("Assist5TypeID", queryParams["otypeParentId5"].ToString() == "0" ? -1 : queryParams["otypeParentId5"]);
            dbHelper.AddParameter("Assist6TypeID", queryParams["otypeParentId6"].ToString() == "0" ? -1 : queryParams["otypeParentId6"]);
            dbHelper.AddParameter("Assist7TypeID", queryParams["otypeParentId7"].ToString() == "0" ? -1 : queryParams["otypeParentId7"]);
            dbHelper.AddParameter("Assist8TypeID", queryParams["otypeParentId8"].ToString() == "0" ? -1 : queryParams["otypeParentId8"]);
            // An empty ochildtypeid is sent as the literal 全部; otherwise its text is sent.
            dbHelper.AddParameter("CustValue1", queryParams["ochildtypeid"].ToString() == "" ? "全部" : queryParams["ochildtypeid"].ToString());
            // The procedure's table is returned as it is, with no added columns or filtering.
            DataTable dt = dbHelper.ExecuteProcedure("FZOrderPtypeTotalList");
            return dt;
		}
	}
}
