/*
 * Lists Artotal/Aptotal balances from the stored procedure FZDISPArApnew for a btypeid. The helper
 * can narrow the rows with the Filter page parameter. The service only sets the title and a
 * deferred data source, and the pager sums both total columns.
 */
using System;
using System.Data;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

namespace CarpaServer.Account {
    public class ShouldPorRService : Galbenia.Web.Ajax.PageService {

        public override void Initialize() {
            base.Initialize();

            Context["title"] = "应收应付";
            Context["ShouldPorRDataSource"] = new ShouldPorRDataSource(this.PageParams);
        }

    }

    [Serializable]
    [DelayQuery]
    public class ShouldPorRDataSource : XWDbPagerDataSource {
        public ShouldPorRDataSource(IHashObject pageParams)
            : base(AppUtils.UserInfo.ConnectionString) {
            this.queryParams = pageParams;
        }

        protected override DataTable DoQuery(DbHelper dbHelper) {
            ShouldPorRDataSourceHelper helper = new ShouldPorRDataSourceHelper(dbHelper);
            return helper.DoQuery(queryParams);
        }

        public override void AddSummaryItems(SummaryItemCollection items)
        {
          items.Add("Artotal");
             items.Add("Aptotal");

        }


    }

    public class ShouldPorRDataSourceHelper {

        private DbHelper dbHelper;

        public ShouldPorRDataSourceHelper(DbHelper dbHelper) {
            this.dbHelper = dbHelper;
        }

        public DataTable DoQuery(IHashObject queryParams) {
            // btypeid is passed as a positional procedure argument, not as a named parameter.
            DataTable dt= dbHelper.ExecuteProcedure("FZDISPArApnew",
                queryParams["btypeid"].ToString()

            );
            // Filter must be present. "1" keeps rows where both totals are nonzero, "2" only
            // Artotal, "3" only APtotal, "4" either one. Any other value returns every row.
            switch (queryParams["Filter"].ToString())
            {
                case "1":
                    {
                        // ToTable copies the rows that pass the filter into a new table, which
                        // replaces dt.
                        dt.DefaultView.RowFilter = " (Artotal<>0 and APtotal<>0) ";
                        dt = dt.DefaultView.ToTable();
                    }
                    break;
                case "2":
                    {
                        dt.DefaultView.RowFilter = " (Artotal<>0 and APtotal=0) ";
                        dt = dt.DefaultView.ToTable();
                    }
                    break;
                case "3":
                    {
                        dt.DefaultView.RowFilter = " (APtotal<>0 and Artotal=0) ";
                        dt = dt.DefaultView.ToTable();
                    }
                    break;
                case "4":
                    {
                        dt.DefaultView.RowFilter = " (APtotal<>0 or Artotal<>0) ";
                        dt = dt.DefaultView.ToTable();
                    }
                    break;

            }


            return dt;



        }


    }
}
