/*
 * Builds a sales query page filtered by etypeid, branch and date range. Initialize puts default
 * dates and a branch into the page context and hands the page parameters to
 * UQueryEtypeSaleDataSource. When the pager runs the query, the data source wraps the pager's
 * DbHelper in UQueryEtypeSaleDataSourceHelper. The helper binds the filters and the current user
 * to FN_FZQueryEtypeSale. It then reads employee rows on a second connection and copies each
 * matching sonnum into an added sonnum_temp column before returning the table.
 */
using System;
using Galbenia.Web.Ajax;
using System.Data;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

namespace CarpaServer.SaleSystem
{
    public class UQueryEtypeSaleService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            IHashObject info = new HashObject();
            info["startdate"] = AppUtils.CheckMonthProcDate();
            info["enddate"] = AppUtils.GetCruDate();
            // A JM operator defaults to their own branch ID and its full name; any other user
            // starts at branch 00001 with the fixed label on the next line.
            info["ctypeid"] = AppUtils.UserInfo.IsJmOperator ? AppUtils.UserInfo.BranchID.ToString() : "00001";
            info["cfullname"] = AppUtils.UserInfo.IsJmOperator ? AppUtils.GetBaseFullName("branch", AppUtils.UserInfo.BranchID.ToString()) : "内部机构";
            this.Context["info"] = info;
            this.Context["UQueryEtypeSaleDataSource"] = new UQueryEtypeSaleDataSource(this.PageParams);
            // Users without the ZYYWTJ_CBCK right get **** as replacement text; users with it get
            // an empty string.
            this.Context["ReplaceText"] = UserLimit.ZYYWTJ_CBCK ? "" : "****";
            this.Context["enablePrint"] = UserLimit.ZYYWTJ_DY;
        }
    }

    [Serializable, DelayQuery]
    public class UQueryEtypeSaleDataSource : XWDbPagerDataSource
    {
        public UQueryEtypeSaleDataSource(IHashObject pageParams)
            : base(AppUtils.UserInfo.ConnectionString)
        {
            queryParams = pageParams;
            // The etypeid, startdate and enddate keys are set to empty strings here; ctypeid is
            // left as the page parameters carried it, and DoQuery binds all four.
            queryParams["etypeid"] = "";
            queryParams["startdate"] = "";
            queryParams["enddate"] = "";
        }
        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            UQueryEtypeSaleDataSourceHelper helper = new UQueryEtypeSaleDataSourceHelper(dbHelper);
            return helper.DoQuery(queryParams);
        }
        public override void AddSummaryItems(SummaryItemCollection items)
        {
            // These names refer to columns of the table DoQuery returns.
            items.Add("qty");
            items.Add("Total");
            items.Add("CostTotal");
            items.Add("Profittotal");
            items.Add("ArTotal");
            items.Add("APTotal");
            items.Add("BackTotal");
        }
    }

    public class UQueryEtypeSaleDataSourceHelper
    {
        private DbHelper dbHelper;
        public UQueryEtypeSaleDataSourceHelper(DbHelper dbHelper) { this.dbHelper = dbHelper; }

        public DataTable DoQuery(IHashObject queryParams)
        {
            // The filters go to the procedure as given, empty strings included; ctypeid is sent as
            // @branchid and the current user ID is sent as text.
            dbHelper.AddParameter("@Etypeid", queryParams["etypeid"]);
            dbHelper.AddParameter("@szStartDate", queryParams["startdate"]);
            dbHelper.AddParameter("@szEndDate", queryParams["enddate"]);
            dbHelper.AddParameter("@branchid", queryParams["ctypeid"]);
            dbHelper.AddParameter("@OperatorId", AppUtils.UserInfo.UserID.ToString());

            DataTable dt = dbHelper.ExecuteProcedure("FN_FZQueryEtypeSale");
            return TableAddSonnum(dt);
        }

        private DataTable TableAddSonnum(DataTable dt)
        {
            DataTable dt2 = null;
            // The employee lookup opens its own DbHelper and disposes it before the merge, apart
            // from the pager's dbHelper field.
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // Typeid '00000' is reported with sonnum '0'; other non-deleted employees keep
                // their stored sonnum.
                dt2 = dbHelper.ExecuteSQL(" Select Typeid, case typeid when '00000' then '0' else sonnum end as sonnum from employee where Deleted=0");
            }

            dt.Columns.Add("sonnum_temp", typeof(int));
            // Every employee row is scanned for every result row, so 50 result rows and 200
            // employees mean 10,000 comparisons; when several employees share an etypeid the last
            // match wins, and a row with no match keeps DBNull in sonnum_temp.
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                for (int j = 0; j < dt2.Rows.Count; j++)
                {
                    if (dt.Rows[i]["etypeid"].ToString() == dt2.Rows[j]["Typeid"].ToString())
                    {
                        dt.Rows[i]["sonnum_temp"] = dt2.Rows[j]["sonnum"];
                    }
                }
            }
            return dt;
        }
    }
}
