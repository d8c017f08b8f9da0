/*
 * Opens a date report page whose initial date range comes from AppUtils. The page is backed by a
 * paged data source that runs the FZPtypeDateReport procedure through a small helper. The source
 * resets four query keys on construction, and the helper passes them to the procedure by position.
 */
using System;
using System.Data;

using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

namespace CarpaServer.SaleSystem
{
    public class UJYDayReportService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();

            // startdate and enddate go only to Context; they are not written into PageParams.
            Context["startdate"] = AppUtils.CheckMonthProcDate();
            Context["enddate"] = AppUtils.GetCruDate();

            Context["UJYDayReportDataSource"] = new UJYDayReportDataSource(PageParams);
        }
    }

    /// <summary>
    /// 进销存报表数据源
    /// </summary>
    [Serializable]
    [DelayQuery]
    public class UJYDayReportDataSource : XWDbPagerDataSource
    {
        public UJYDayReportDataSource(IHashObject pageParams) :
                                     base(AppUtils.UserInfo.ConnectionString)
        {
            queryParams = pageParams;

            // queryParams is the same object the service passed in. These four assignments
            // therefore overwrite the page's own ptypeid, startdate and enddate with empty strings
            // and its flag with 0.
            queryParams["ptypeid"] = "";
            queryParams["startdate"] = "";
            queryParams["enddate"] = "";
            queryParams["flag"] = 0;
        }

        protected override System.Data.DataTable DoQuery(DbHelper dbHelper)
        {
            // A fresh helper wraps the DbHelper supplied for this call and holds no other state.
            UJYDayReportDataSourceHelper helper = new UJYDayReportDataSourceHelper(dbHelper);
            return helper.DoQuery(queryParams);
        }

      
    }



    public class UJYDayReportDataSourceHelper
    {
        private DbHelper dbHelper;

        public UJYDayReportDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }

        public DataTable DoQuery(IHashObject queryParams)
        {
            // The arguments are positional in the order ptypeid, startdate, enddate, flag, so
            // reordering them changes which procedure parameter each value fills.
            return dbHelper.ExecuteProcedure("FZPtypeDateReport",
                queryParams["ptypeid"], queryParams["startdate"], queryParams["enddate"], queryParams["flag"]);
        }
    }
}
