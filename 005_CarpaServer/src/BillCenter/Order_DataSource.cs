/*
 * Supplies the customer order-statistics list page. Initialize puts into the Context the title,
 * the print permission, the "****" mask text for cost columns the user may not see, the assist
 * types, and branch flags based on whether the operator is a franchise operator. The same
 * PageParams object is bound both as the query conditions and to a delayed-query data source. That
 * source creates a helper on each query. The helper adds named parameters one by one to the shared
 * DbHelper and then runs FZOrderBtypeTotalList. AddSummaryItems names the eight columns that are
 * totaled.
 */
using System.Web;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using Galbenia.Web;
using System;
using System.Data;

namespace CarpaServer.BillCenter
{
    public class QueryOrderBtypeTotalListService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();

            base.Context["title"] = "单位订货统计--列表";
            base.Context["enablePrint"] = UserLimit.DWDHTJ_DY;
            // An empty string leaves costs visible. Without the cost-view right, "****" is used as
            // the replacement text.
            base.Context["ReplaceText"] = UserLimit.DWDHTJ_CBCK ? "" : "****";
            base.Context["JMReplaceText"] = UserLimit.DWDHTJ_JMDCBCK ? "" : "****"; //加盟店成本查看权限
            base.Context["AssisttypeList"] = AppUtils.GetAssisttype();  //获得对象属性类型
            bool isJmBranch = AppUtils.UserInfo.IsJmOperator;
            // Franchise operators cannot choose a branch. For them, the helper sends their own
            // BranchID instead of the page's "ctypeid".
            base.Context["BranchIsEnabled"] = !isJmBranch;
            base.Context["IsJmOperator"] = isJmBranch;

            // Both entries share one PageParams object, so the condition values the page binds are
            // the ones the query reads.
            base.Context["obj"] = base.PageParams;  //绑定查询条件
            base.Context["QueryOrderBtypeTotalListDataSource"] = new QueryOrderBtypeTotalListDataSource(base.PageParams);  //绑定查询后的dataSource

        }
    }

    [Serializable]
    [DelayQuery]
    public class QueryOrderBtypeTotalListDataSource : XWDbPagerDataSource    //继承父类XWDbPagerDataSource数据源
    {
        public QueryOrderBtypeTotalListDataSource(IHashObject pageParams)
            : base(AppUtils.UserInfo.ConnectionString)  //传递数据库连接参数给父类
        {
            queryParams = pageParams;   //绑定查询条件
        }

        //重写父类的DoQuery方法
        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            //给DbHelper对象绑定查询method方法及参数
            QueryOrderBtypeTotalListDataSourceHelper dataSource = new QueryOrderBtypeTotalListDataSourceHelper(dbHelper);    //去实现method方法
            // A new helper is made for each query. It adds its parameters to the dbHelper it is
            // given before running the procedure.
            return dataSource.DoQuery(queryParams); //queryParams绑定查询条件
        }

        public override void AddSummaryItems(SummaryItemCollection items)
        {
            // These eight columns are the ones named as summary items for the list.
            items.Add("qty1");
            items.Add("qty2");
            items.Add("total1");
            items.Add("total2");
            items.Add("qty13");
            items.Add("qty12");
            items.Add("qty23");
            items.Add("qty22");
        }
    }

    public class QueryOrderBtypeTotalListDataSourceHelper
    {
        private DbHelper dbHelper;
        public QueryOrderBtypeTotalListDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }

        public DataTable DoQuery(IHashObject queryParams)
        {
            // Each key read with ToString must be present and not null, or a
            // NullReferenceException stops the query before the procedure runs.
            dbHelper.AddParameter("szvchtype", queryParams["vtypeid"].ToString());  //单据类型
            dbHelper.AddParameter("szBeginDate", queryParams["StartDate"].ToString());  //开始日期
            dbHelper.AddParameter("szEndDate", queryParams["Enddate"].ToString());  //结束日期
            dbHelper.AddParameter("szToBeginDate", queryParams["ToStartDate"].ToString());  //开始日期
            dbHelper.AddParameter("szToEndDate", queryParams["ToEnddate"].ToString());   //结束日期            
            dbHelper.AddParameter("szPType", queryParams["ptypeid"].ToString());    //商品ID
            dbHelper.AddParameter("szBType", queryParams["btypeid"].ToString());    //往来ID
            dbHelper.AddParameter("szEType", queryParams["etypeid"].ToString());    //业务员ID
            dbHelper.AddParameter("szKtype", queryParams["ktypeid"].ToString());  //仓库ID
            // The include flag is always sent as 0.
            dbHelper.AddParameter("include", 0);  //是否左右联

            //属性
            dbHelper.AddParameter("attrib1",
                queryParams["otypeid1"].ToString() == ""
                ? -1
                : queryParams["otypeid1"]);

            dbHelper.AddParameter("attrib2",
                queryParams["otypeid2"].ToString() == ""
                ? -1
                : queryParams["otypeid2"]);

            dbHelper.AddParameter("attrib3",
                queryParams["otypeid3"].ToString() == ""
                ? -1
                : queryParams["otypeid3"]);

            dbHelper.AddParameter("attrib4",
                queryParams["otypeid4"].ToString() == ""
                ? -1
                : queryParams["otypeid4"]);

            dbHelper.AddParameter("attrib5",
                queryParams["otypeid5"].ToString() == ""
                ? -1
                : queryParams["otypeid5"]);

            dbHelper.AddParameter("attrib6",
                queryParams["otypeid6"].ToString() == ""
                ? -1
                : queryParams["otypeid6"]);

            dbHelper.AddParameter("attrib7",
                queryParams["otypeid7"].ToString() == ""
                ? -1
                : queryParams["otypeid7"]);
            dbHelper.AddParameter("attrib8",
                queryParams["otypeid8"].ToString() == ""
                ? -1
                : queryParams["otypeid8"]);

            // For the assist type IDs, "0" rather than an empty string means none and is sent as
            // -1.
            dbHelper.AddParameter("Assist1TypeID",
                queryParams["otypeParentId1"].ToString() == "0"
                ? -1
                : queryParams["otypeParentId1"]);

            dbHelper.AddParameter("Assist2TypeID",
                queryParams["otypeParentId2"].ToString() == "0"
                ? -1
                : queryParams["otypeParentId2"]);

            dbHelper.AddParameter("Assist3TypeID",
                queryParams["otypeParentId3"].ToString() == "0"
                ? -1
                : queryParams["otypeParentId3"]);

            dbHelper.AddParameter("Assist4TypeID",
                queryParams["otypeParentId4"].ToString() == "0"
                ? -1
                : queryParams["otypeParentId4"]);

            dbHelper.AddParameter("Assist5TypeID",
                queryParams["otypeParentId5"].ToString() == "0"
                ? -1
                : queryParams["otypeParentId5"]);

            dbHelper.AddParameter("Assist6TypeID",
                queryParams["otypeParentId6"].ToString() == "0"
                ? -1
                : queryParams["otypeParentId6"]);

            dbHelper.AddParameter("Assist7TypeID",
                queryParams["otypeParentId7"].ToString() == "0"
                ? -1
                : queryParams["otypeParentId7"]);

            dbHelper.AddParameter("Assist8TypeID",
                queryParams["otypeParentId8"].ToString() == "0"
                ? -1
                : queryParams["otypeParentId8"]);

            // When no child type is chosen, the text "全部" is sent. Otherwise the chosen child's
            // full name is sent, not its ID.
            dbHelper.AddParameter("CustValue1",
                queryParams["ochildtypeid"].ToString() == ""
                ? "全部"
                : queryParams["ochildfullname"].ToString());

            // Both gift and points flags are always sent as 0.
            dbHelper.AddParameter("includez", 0);  //是否不包含赠品
            dbHelper.AddParameter("includeJ", 0);  //是否不包含积分抵现
            // mentype is 2 for a franchise operator and 0 for everyone else.
            dbHelper.AddParameter("mentype", AppUtils.UserInfo.IsJmOperator ? 2 : 0);   //是否加盟
            dbHelper.AddParameter("branchid", AppUtils.UserInfo.IsJmOperator ? AppUtils.UserInfo.BranchID.ToString() : queryParams["ctypeid"].ToString());   //加盟商ID
            dbHelper.AddParameter("AuditStatus", queryParams["AuditStatus"].ToString());

            // The procedure is called with no inline arguments, so it runs with the named
            // parameters added above.
            DataTable dt = dbHelper.ExecuteProcedure("FZOrderBtypeTotalList");
            return dt;
        }


    }
}
