/*
 * Builds the operator report page. Initialize seeds a default filter into Context["info"]: the
 * month-processing start date, the current date and the user's branch. It also registers a
 * deferred pager data source. When that source runs its query, it passes the page parameters to a
 * helper, which calls the FZGetEtypeData procedure and appends a computed factsumtotal column. The
 * data source lists that column with the four payment columns as summary items, so their totals
 * are reported alongside the rows.
 */
using System;

using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using System.Data;
using Galbenia.XiWa.Script;
using System.Web.Services;

namespace CarpaServer.SaleSystem
{
    public class UQryOperaterReportService : PageService
    {

        override public void Initialize()
        {
            base.Initialize();  
            IHashObject pageInfo = new HashObject();
            pageInfo["startdate"] = AppUtils.CheckMonthProcDate();
            pageInfo["enddate"] = AppUtils.GetCruDate();
            // Operators flagged IsJmOperator are pinned to their own branch id. Everyone else gets
            // "00001", paired with the fixed name on the next line.
            pageInfo["ctypeid"] = AppUtils.UserInfo.IsJmOperator ? AppUtils.UserInfo.BranchID.ToString() : "00001";
            pageInfo["cfullname"] = AppUtils.UserInfo.IsJmOperator ? AppUtils.GetBaseFullName("branch", AppUtils.UserInfo.BranchID.ToString()) :"内部机构" ;
        
           
                IHashObject info = pageInfo;


            Context["info"] = info; 
            // The data source is built from PageParams, not from the info object above, so the
            // query runs on whatever values the request carries.
            Context["UQryOperaterReportDataSource"] = new UQryOperaterReportDataSource(PageParams);
            Context["printEnable"] = UserLimit.ZDRSKTJ_DY;
        }

    }

    [DelayQuery()]
    [Serializable]
    public class UQryOperaterReportDataSource : XWDbPagerDataSource
    {
        public UQryOperaterReportDataSource(IHashObject pageParams)
            : base(AppUtils.UserInfo.ConnectionString)
        {
            queryParams = pageParams;
            // ktypeid is blanked on every construction, overwriting any incoming value in the same
            // pageParams object the page holds.
            queryParams["ktypeid"] = "";
        }
        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            UQryOperaterReportDataSourceHelper helper = new UQryOperaterReportDataSourceHelper(dbHelper);
            return helper.DoQuery(queryParams);
        }
        public override void AddSummaryItems(SummaryItemCollection items)
        {
            base.AddSummaryItems(items);
            items.Add("factcashsum");
            items.Add("factcreditsum");
            items.Add("factreplacecashsum");
            items.Add("factcardspaysum");
            items.Add("factsumtotal");
        }
    }
    public class UQryOperaterReportDataSourceHelper
    {
        private DbHelper dbHelper;
        public UQryOperaterReportDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }
        public DataTable DoQuery(IHashObject queryParams)
        {

            

            dbHelper.AddParameter("@etypeid",  queryParams["etypeid"]);
            dbHelper.AddParameter("@startdate",  queryParams["startdate"]);
            dbHelper.AddParameter("@enddate",  queryParams["enddate"]);
            dbHelper.AddParameter("@branchid",  queryParams["ctypeid"]);
            // The operator id always comes from the logged-in user, never from the query
            // parameters.
            dbHelper.AddParameter("@OperatorId",  AppUtils.UserInfo.UserID.ToString());

            DataTable dt=dbHelper.ExecuteProcedure("FZGetEtypeData");

            // Setting Expression makes ADO.NET compute each row's value from the four payment
            // columns. For example, 100 + 50 + 0 + 20 gives 170. A DBNull in any of the four makes
            // the sum DBNull.
            DataColumn drColumn = dt.Columns.Add("factsumtotal", Type.GetType("System.Decimal"));
            drColumn.Expression = "factcashsum + factcreditsum + factreplacecashsum + factcardspaysum";

            return dt;
         }

        

         
    }

}
