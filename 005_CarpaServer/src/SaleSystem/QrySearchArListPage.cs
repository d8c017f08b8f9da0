/*
 * Serves the receivables query page. Initialize sets the title, the default branch, the include
 * flag, the print permission and a delayed pager data source that holds the page parameters. That
 * data source's DoQuery has QrySearchArListDataSourceHelper call FZDISPArApMSD in AR mode and
 * return its table.
 */
using System;
using System.Data;
using System.Web;

using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

namespace CarpaServer.SaleSystem
{
    public class QrySearchArListService : Galbenia.Web.Ajax.PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["title"] = "应收款查询";

            IHashObject info = new HashObject();
            // IsJmOperator users start with their own branch and its full name; all other users
            // start with branch "00001" and the fixed name given beside it.
            info["ctypeid"] = (AppUtils.UserInfo.IsJmOperator ? AppUtils.UserInfo.BranchID.ToString() : "00001");
            info["cfullname"] = (AppUtils.UserInfo.IsJmOperator ? AppUtils.GetBaseFullName("branch", AppUtils.UserInfo.BranchID.ToString()) : "内部机构");
            // includeYS starts as true and reaches the procedure as includeYSYF.
            info["includeYS"] = true;

            Context["info"] = info;
            Context["enablePrint"] = UserLimit.YSKCX_DY;
            Context["QrySearchARDataSource"] = new QrySearchArListDataSource(base.PageParams);
        }
    }

    [Serializable]
    [DelayQuery]
    public class QrySearchArListDataSource : XWDbPagerDataSource
    {
        public QrySearchArListDataSource(IHashObject pageParams)
            : base(AppUtils.UserInfo.ConnectionString)
        {
            queryParams = pageParams;
        }
        protected override System.Data.DataTable DoQuery(Galbenia.Web.Script.DbHelper dbHelper)
        {
            QrySearchArListDataSourceHelper helper = new QrySearchArListDataSourceHelper(dbHelper);
            return helper.DoQuery(queryParams);
        }
        public override void AddSummaryItems(SummaryItemCollection items)
        {
            items.Add("ArTotal00");
            items.Add("ArTotal");
            items.Add("ArTotalAdd");
            items.Add("ArTotalDec");
        }
    }

    public class QrySearchArListDataSourceHelper
    {
        private DbHelper dbHelper;
        public QrySearchArListDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }

        public DataTable DoQuery(IHashObject queryParams)
        {
            dbHelper.AddParameter("cMode", "AR");
            // btypeid and ctypeid are converted with ToString, while OperatorId, includeYS and
            // Filter are passed exactly as stored.
            dbHelper.AddParameter("Btypeid", queryParams["btypeid"].ToString());
            dbHelper.AddParameter("BranchId", queryParams["ctypeid"].ToString());
            dbHelper.AddParameter("OperatorId", AppUtils.UserInfo.UserID);
            dbHelper.AddParameter("includeYSYF", queryParams["includeYS"]);
            dbHelper.AddParameter("Filter", queryParams["Filter"]);

            // The procedure's table is returned without further processing.
            DataTable dt = dbHelper.ExecuteProcedure("FZDISPArApMSD");
            return dt;
        }

    }

}
