/*
 * Backs a branch sales query. Initialize seeds default filters and permission flags into the page
 * context, and the data source runs a stored procedure when the pager needs rows. The data source
 * shares the page parameter hash with a helper. The helper binds that hash to named procedure
 * parameters and calls FN_FZQueryBtypeSale, and the pager then totals the listed columns.
 */
using System;
using System.Web;
using Galbenia.Web.Ajax;
using Galbenia.XiWa.Script;
using System.Data;
using Galbenia.Web.Script;

namespace CarpaServer.SaleSystem
{
    public class UQueryBtypeSaleService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();

            IHashObject info = new HashObject();
            info["startdate"] = AppUtils.CheckMonthProcDate();
            info["enddate"] = AppUtils.GetCruDate();
            // A user with IsJmOperator is pinned to their own BranchID and to its full name from
            // the branch lookup; anyone else starts on the fixed id 00001 and its fixed label.
            info["ctypeid"] = AppUtils.UserInfo.IsJmOperator ? AppUtils.UserInfo.BranchID.ToString() : "00001";
            info["cfullname"] = AppUtils.UserInfo.IsJmOperator ? AppUtils.GetBaseFullName("branch", AppUtils.UserInfo.BranchID.ToString()) : "内部机构";
            this.Context["info"] = info;
            this.Context["UQueryBtypeSaleDataSource"] = new UQueryBtypeSaleDataSource(PageParams);
            // Empty when the user holds KHYWTJ_CBCK, otherwise a mask of asterisks for the page to
            // show in place of restricted values.
            this.Context["ReplaceText"] = UserLimit.KHYWTJ_CBCK ? "" : "****";
            this.Context["enablePrint"] = UserLimit.KHYWTJ_DY;
        }
    }

    [Serializable]
    [DelayQuery]
    public class UQueryBtypeSaleDataSource : XWDbPagerDataSource
    {
        public UQueryBtypeSaleDataSource(IHashObject pageParams): base(AppUtils.UserInfo.ConnectionString)
        {
            // queryParams and pageParams are one object, so blanking btypeid and the dates here
            // also clears them in the hash passed in. ctypeid is left alone and must already be
            // present when DoQuery binds @branchid.
            queryParams = pageParams;
            queryParams["btypeid"] = "";
            queryParams["startdate"] = "";
            queryParams["enddate"] = "";
        }
        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            UQueryBtypeSaleDataSourceHelper helper = new UQueryBtypeSaleDataSourceHelper(dbHelper);
            return helper.DoQuery(queryParams);
        }

        public override void AddSummaryItems(SummaryItemCollection items)
        {
            items.Add("qty");
            items.Add("Total");
            items.Add("CostTotal");
            items.Add("Profittotal");
            items.Add("OtherTotal");
            items.Add("ExpenseTotal");
            items.Add("GainTotal");
            items.Add("ArTotal");
            items.Add("BackTotal");
        }
    }

    public class UQueryBtypeSaleDataSourceHelper
    {
        private DbHelper dbHelper;

        public UQueryBtypeSaleDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }

        public DataTable DoQuery(IHashObject queryParams)
        {
            dbHelper.AddParameter("@Btypeid", queryParams["btypeid"]);
            dbHelper.AddParameter("@szStartDate", queryParams["startdate"]);
            dbHelper.AddParameter("@szEndDate", queryParams["enddate"]);
            dbHelper.AddParameter("@branchid", queryParams["ctypeid"]);
            dbHelper.AddParameter("@OperatorId", AppUtils.UserInfo.UserID.ToString());
            DataTable dataTable = dbHelper.ExecuteProcedure("FN_FZQueryBtypeSale");
            return dataTable;
        }
    }
}
