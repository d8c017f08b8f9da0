/*
 * Backs the receivables (应收款) query page. Initialize copies branch, customer, Filter and includeYS
 * values from the page parameters into Context and attaches a paged data source, which delegates
 * the query to QrySearchARDataSourceHelper. The helper calls FZDISPArAp in AR mode with the
 * customer, branch, current user and includeYS flag, then filters the returned table in memory
 * according to Filter. Four columns, ArTotal00, ArTotal, ArTotalAdd and ArTotalDec, are totalled
 * for the grid.
 */
using System;
using Galbenia.XiWa.Script;
using Galbenia.Web.Script;
using CarpaServer.Service;
using Galbenia.Web.Ajax;

namespace CarpaServer.SaleSystem
{
	/// <summary>
	/// 应收账款
	/// </summary>
	public class QrySearchARService : PageService
	{
        public override void Initialize()
        {
            base.Initialize();
            Context["title"] = "应收款查询";
            IHashObject _info = new HashObject();
            // Missing parameters default to empty strings, and includeYS to false, both in the
            // info object and in Context.
            _info["ctypeid"] = PageParams.GetValue<string>("ctypeid", "");
            _info["cfullname"] = PageParams.GetValue<string>("cfullname", "");
            Context["btypeid"] = PageParams.GetValue<string>("btypeid", "");
            Context["bfullname"] = PageParams.GetValue<string>("bfullname", "");
            // Filter is copied only when the page supplies it, so info has no Filter key
            // otherwise.
            if (PageParams.ContainsKey("Filter")) _info["Filter"] = PageParams["Filter"].ToString();
            _info["includeYS"] = PageParams.GetValue<bool>("includeYS", false);
            Context["info"] = _info;
            Context["includeYS"] = PageParams.GetValue<bool>("includeYS", false);
            Context["ctypeid"] = PageParams.GetValue<string>("ctypeid", "");
            Context["cfullname"] = PageParams.GetValue<string>("cfullname", "");

            Context["enablePrint"] = UserLimit.YSKCX_DY;

            // The data source receives the raw PageParams, not _info, so the helper reads btypeid,
            // ctypeid, includeYS and Filter exactly as the page sent them, without the defaults
            // applied above.
            Context["QrySearchARDataSource"] = new QrySearchARDataSource(PageParams);
        }
	}

    [Serializable]
    [DelayQuery]
    public class QrySearchARDataSource : XWDbPagerDataSource
    {
        public QrySearchARDataSource(IHashObject pageParams)
            : base(AppUtils.UserInfo.ConnectionString)
        {
            this.queryParams = pageParams;
        }
        protected override System.Data.DataTable DoQuery(DbHelper dbHelper)
        {
            QrySearchARDataSourceHelper dsHelper = new QrySearchARDataSourceHelper(dbHelper);
            return dsHelper.DoQuery(this.queryParams);
        }
        public override void AddSummaryItems(SummaryItemCollection items)
        {
            items.Add("ArTotal00");
            items.Add("ArTotal");
            items.Add("ArTotalAdd");
            items.Add("ArTotalDec");
            
        }
    }

    public class QrySearchARDataSourceHelper
    {
        private DbHelper dbHelper;
        public QrySearchARDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }

        public System.Data.DataTable DoQuery(IHashObject queryParams)
        {

            dbHelper.AddParameter("cMode", "AR");
            // These values are read with the indexer and ToString and have no default, so they
            // must be present and non-null for the call to succeed.
            dbHelper.AddParameter("Btypeid", queryParams["btypeid"].ToString());
            dbHelper.AddParameter("BranchId", queryParams["ctypeid"].ToString());
            dbHelper.AddParameter("OperatorId", AppUtils.UserInfo.UserID);
            dbHelper.AddParameter("includeYSYF", queryParams["includeYS"]);
            System.Data.DataTable dt = dbHelper.ExecuteProcedure("FZDISPArAp");
            // Convert.ToString turns a null Filter into an empty string, which falls to the
            // default case.
            string Filter = Convert.ToString(queryParams["Filter"]);
            // Every case drops rows whose userType is 1. "1" keeps only rows where ApTotal minus
            // ArTotal is exactly zero and "2" keeps only those where it is not; "0" and any other
            // value apply the userType rule alone. For example, a row with ApTotal 500 and ArTotal
            // 500 passes filter 1 and is dropped by filter 2.
            switch (Filter)
            {
                case "0":
                    dt.DefaultView.RowFilter = " userType<> 1 ";
                    // ToTable copies only the rows the filter admits into a new table, so the rows
                    // it hides are not in the returned dt.
                    dt = dt.DefaultView.ToTable();
                    break;
                case "1":
                    dt.DefaultView.RowFilter = " (ApTotal - ArTotal= 0) and userType<> 1 ";
                    dt = dt.DefaultView.ToTable();
                    break;
                case "2":
                    dt.DefaultView.RowFilter = " (ApTotal - ArTotal <> 0) and userType<> 1 ";
                    dt = dt.DefaultView.ToTable();
                    break;
                default:
                    dt.DefaultView.RowFilter = " userType<> 1 ";
                    dt = dt.DefaultView.ToTable();
                    break;

            }
            return dt;
        }
    }
}
