/*
 * Produces the car-wash detail report. The page service stores a carWashDetailSource in the
 * context. When the pager runs, its DoQuery creates a carWashDetailDataSourceHelper that calls
 * QP_Web_carWashDetail with the current user, the date range, and the etype and stype filters from
 * the page parameters. washTime and washTimetotal get summary totals.
 */
using System;
using System.Collections.Generic;
using Galbenia.Web;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using CarpaServer.Base;
using System.Data;
using Galbenia.XiWa.Script;

namespace CarpaServer.QP.Repair
{
    [NeedLogin]
    public class carWashDetailService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();

            Context["carWashBaseSource"] = new carWashDetailSource(base.PageParams);
        }
    }

    /// <summary>
    /// 洗车明细 数据源
    /// </summary>
    [Serializable()]
    class carWashDetailSource : XWDbPagerDataSource
    {
        public carWashDetailSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            // The page parameters are kept by reference and read only when the pager queries.
            queryParams = pageParams;
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {

            carWashDetailDataSourceHelper helper = new carWashDetailDataSourceHelper(dbHelper);
            return helper.DoQuery(queryParams);
        }

        public override void AddSummaryItems(Galbenia.Web.Script.SummaryItemCollection items)
        {
            items.Add("washTime");
            items.Add("washTimetotal");

        }
    }

    class carWashDetailDataSourceHelper
    {
        private DbHelper dbHelper;
        public carWashDetailDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }
        public DataTable DoQuery(IDictionary<string, object> queryParams)
        {
            // The arguments are passed by position, so their order must match the procedure's
            // parameters, with the current user id first.
            return dbHelper.ExecuteProcedure("QP_Web_carWashDetail", new object[]
            {
                UserInfo.UserID,
                queryParams["startdate"],
                queryParams["enddate"],
                queryParams["etypeid"],
                queryParams["stypeid"]

            });
        }
    }
}
