/*
 * Serves a product price-history page. Initialize puts the page's starting filter values into the
 * context as "obj": product id and name from PageParams, a start date from
 * AppUtils.CheckMonthProcDate and an end date from AppUtils.GetCruDate. It also registers a pager
 * data source built over the same PageParams. When the pager queries, UPriceHistoryDataSource
 * hands its queryParams to UPriceHistoryDataSourceHelper, which runs FZWJGLPtypeChangeR with
 * product id, start date, end date and the current user id.
 */
using System;
using System.Web;
using Galbenia.Web.Script;
using System.Data;
using Galbenia.XiWa.Script;
using Galbenia.Web.Ajax;

namespace CarpaServer.PriceSet
{
    public class UPriceHistoryService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            // obj must be filled before the data source below is built, because that constructor
            // blanks ptypeid in this same PageParams object; reading it here first keeps the
            // incoming value.
            IHashObject obj = new HashObject();
            obj["ptypeid"] = this.PageParams["ptypeid"];
            obj["pfullname"] = this.PageParams["pfullname"];
            obj["startdate"] = AppUtils.CheckMonthProcDate();
            obj["enddate"] = AppUtils.GetCruDate();
            this.Context["obj"] = obj;
            this.Context["UPriceHistoryDataSource"] = new UPriceHistoryDataSource(this.PageParams);
            this.Context["SPJGGL_DY"] = UserLimit.SPJGGL_DY;
        }
    }

    [Serializable]
    [DelayQuery]
    public class UPriceHistoryDataSource : XWDbPagerDataSource
    {
        public UPriceHistoryDataSource(IHashObject pageParams)
            : base(AppUtils.UserInfo.ConnectionString)
        {
            // queryParams refers to the same object as the service's PageParams, so the blanking
            // below also changes PageParams; it makes sure the three keys the procedure reads
            // always exist.
            this.queryParams = pageParams;
            queryParams["ptypeid"] = "";
            queryParams["startdate"] = "";
            queryParams["enddate"] = "";

        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            UPriceHistoryDataSourceHelper helper = new UPriceHistoryDataSourceHelper(dbHelper);
            return helper.DoQuery(queryParams);
        }
    }

    public class UPriceHistoryDataSourceHelper
    {
        private DbHelper dbHelper;

        public UPriceHistoryDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }

        public DataTable DoQuery(IHashObject queryParams)
        {

            DataTable dt = dbHelper.ExecuteProcedure("FZWJGLPtypeChangeR",
                                                                new object[] { 
                                                   queryParams["ptypeid"],
                                                   queryParams["startdate"],
                                                   queryParams["enddate"],AppUtils.UserInfo.UserID.ToString()
                                                  });
            return dt;
        }
    }

}
