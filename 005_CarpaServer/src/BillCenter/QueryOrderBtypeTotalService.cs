/*
 * Sets up the 单位订货统计 page and fetches its rows. Initialize puts into Context the title, the print
 * and cost-view flags, the default filters and a data source that holds PageParams. At query time
 * the data source passes those params to a helper. The helper binds them to the stored procedure
 * FZOrderBtypeTotal and returns its table, and eight columns are summed.
 */
using System;
using System.Data;
using Carpa;
using Galbenia.Web;
using Galbenia.XiWa.Script;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.BillCenter
{
    public class QueryOrderBtypeTotalService : PageService
    {
        #region 初始化

        public override void Initialize()
        {
            base.Initialize();
            Context["title"] = "单位订货统计"; //设置窗口标题为"单位订货统计"
            Context["enablePrint"] = UserLimit.DWDHTJ_DY; //打印权限
            Context["ReplaceText"] = UserLimit.DWDHTJ_CBCK ? "" : "****"; //成本查看权限
            Context["JMReplaceText"] = UserLimit.DWDHTJ_JMDCBCK ? "" : "****"; //加盟店查看权限
            IHashObject info = new HashObject();
            bool isJMOp = AppUtils.UserInfo.IsJmOperator;
            string branchID = AppUtils.UserInfo.BranchID;
            // A JM operator is set to their own branch with the branch filter disabled; other
            // users start at "00001", labelled 内部机构.
            info["ctypeid"] = isJMOp ? branchID : "00001";
            info["cfullname"] = isJMOp ? AppUtils.GetBaseFullName("Branch", branchID) : "内部机构";
            // Both date ranges default to CheckMonthProcDate through GetCruDate; the To pair
            // reaches the procedure separately as szToBeginDate and szToEndDate.
            info["StartDate"] = AppUtils.CheckMonthProcDate();
            info["Enddate"] = AppUtils.GetCruDate();
            info["ToStartDate"] = AppUtils.CheckMonthProcDate();
            info["ToEnddate"] = AppUtils.GetCruDate();
            Context["BranchIsEnabled"] = !isJMOp;
            Context["info"] = info;
            Context["IsJmOperator"] = isJMOp;
            Context["QueryOrderBtypeTotalDataSource"] = new QueryOrderBtypeTotalDataSource(PageParams);
        }
        #endregion
    }

    [Serializable]
    [DelayQuery]
    public class QueryOrderBtypeTotalDataSource : XWDbPagerDataSource
    {
        /// <summary>
        /// Uses the current user's connection string and keeps pageParams, which DoQuery reads
        /// later.
        /// </summary>
        public QueryOrderBtypeTotalDataSource(IHashObject pageParams)
            : base(AppUtils.UserInfo.ConnectionString)
        {
            queryParams = pageParams;
        }

        /// <summary>
        /// Builds a new helper for each query, so every set of parameters is added to the dbHelper
        /// passed in for that call.
        /// </summary>
        protected override System.Data.DataTable DoQuery(DbHelper dbHelper)
        {
            QueryOrderBtypeTotalDataSourceHelper querySourceHelper = new QueryOrderBtypeTotalDataSourceHelper(dbHelper);
            DataTable table = querySourceHelper.DoQuery(queryParams);
            return table;
        }

        /// <summary>
        /// Names the eight result columns whose totals the pager reports.
        /// </summary>
        public override void AddSummaryItems(SummaryItemCollection items)
        {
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


    /// <summary>
    /// 查询单位订货统计帮助类
    /// </summary>
    public class QueryOrderBtypeTotalDataSourceHelper
    {
        private DbHelper dbHelper = null;

        public QueryOrderBtypeTotalDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }

        /// <summary>
        /// Binds the parameters and runs FZOrderBtypeTotal. szPType is always empty and include,
        /// includez and includeJ are always 0, so this page never varies the goods type, in/out or
        /// gift and holiday options.
        /// </summary>
        public DataTable DoQuery(IHashObject queryParams)
        {
            dbHelper.AddParameter("szvchtype", queryParams["vtypeid"].ToString());//[in] string 单据类型(isstring) ;
            dbHelper.AddParameter("szBeginDate", queryParams["StartDate"].ToString());//[in] string 开始日期(isstring) ;
            dbHelper.AddParameter("szEndDate", queryParams["Enddate"].ToString());//[in] string 结束日期(isstring) ;
            dbHelper.AddParameter("szToBeginDate", queryParams["ToStartDate"].ToString());//[in] string 开始日期(isstring) ;
            dbHelper.AddParameter("szToEndDate", queryParams["ToEnddate"].ToString());//[in] string 结束日期(isstring) ;
            dbHelper.AddParameter("szPType", "");//[in] string 商品类型(isstring) ;
            dbHelper.AddParameter("szBType", queryParams["btypeid"].ToString());//[in] string 往来单位(isstring) ;
            dbHelper.AddParameter("szEType", queryParams["etypeid"].ToString());//[in] string 经手人(isstring) ;
            dbHelper.AddParameter("szKtype", queryParams["ktypeid"].ToString());//[in] string 仓库(isstring) ;
            dbHelper.AddParameter("include", 0);//[in] string 包括入库.包括出库(isint)
            // Sends a name, not an ID: an empty ochildtypeid sends "全部", otherwise ochildfullname;
            // for example, ID "0001" named "North" sends "North".
            dbHelper.AddParameter("CustValue1", queryParams["ochildtypeid"].ToString() == "" ? "全部" : queryParams["ochildfullname"].ToString());//[in] string 片区(isstring)
            dbHelper.AddParameter("includez", 0); //[in] string 包含赠品(isint)
            dbHelper.AddParameter("includeJ", 0); //[in] string 包含节日(isint) 
            // For a JM operator, mentype is 2 and branchid is their own BranchID whatever ctypeid
            // the page sent; other users send 0 and the chosen ctypeid.
            dbHelper.AddParameter("mentype", AppUtils.UserInfo.IsJmOperator ? 2 : 0);//[in] string 权限类型(isint)
            dbHelper.AddParameter("branchid", AppUtils.UserInfo.IsJmOperator ? AppUtils.UserInfo.BranchID.ToString() : queryParams["ctypeid"].ToString());//[in] string 机构(isstring) ;
            dbHelper.AddParameter("AuditStatus", queryParams["AuditStatus"].ToString());//[in] string 审核状态(isint) ;
            DataTable table = dbHelper.ExecuteProcedure("FZOrderBtypeTotal");
            return table;
        }
    }
}
