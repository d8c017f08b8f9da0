/*
 * Lists minimum prices by running one stored procedure with a mode, a product id and a date range.
 * The page service picks the title from cModeID: "B" gives one title, any other value gives the
 * other. It then sets the print and replacement-text flags, and switches them to a second set of
 * permission flags when LimitType is "_CGHZFX". The data source hands each query to a helper and
 * adds no summary items.
 */
namespace CarpaServer.Buy
{
    using Galbenia.Web.Ajax;
    using Galbenia.Web.Script;
    using Galbenia.XiWa.Script;
    using System;
    using System.Data;

    public class MixPriceService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            base.Context["title"] = base.PageParams["cModeID"].ToString() == "B" ? "最低进价列表" : "最低售价列表";
            base.Context["enablePrint"] = UserLimit.SPCGTJ_DY;
            base.Context["MixPriceDataSource"] = new MixPriceDataSource(base.PageParams);
            base.Context["ReplaceText"] = UserLimit.SPCGTJ_CBCK ? "" : "****";

            // These assignments overwrite the SPCGTJ flags set above, so they must stay after
            // them.
            string limitType = base.PageParams.GetValue<string>("LimitType", "");
            if (!string.IsNullOrEmpty(limitType) && limitType.Equals("_CGHZFX"))
            {
                base.Context["enablePrint"] = UserLimit.CGHZFX_DY;
                base.Context["ReplaceText"] = UserLimit.CGHZFX_CBCK ? "" : "****"; 
            }
            
        }
    }

    [Serializable]
    public class MixPriceDataSource : XWDbPagerDataSource
    {
        public MixPriceDataSource(IHashObject pageParams)
            : base(AppUtils.UserInfo.ConnectionString)
        {
            this.queryParams = pageParams;
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            MixPriceDataSourceHelper helper = new MixPriceDataSourceHelper(dbHelper);
            return helper.DoQuery(queryParams);
        }

        public override void AddSummaryItems(SummaryItemCollection items)
        {  

        }
    }

    public class MixPriceDataSourceHelper
    {

        private DbHelper dbHelper;

        public MixPriceDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }


        /// <summary>
        /// All four page values go through ToString, so a missing cModeID, ptypeid, StartDate or
        /// Enddate throws here.
        /// </summary>
        public DataTable DoQuery(IHashObject queryParams)
        {
            dbHelper.AddParameter("cMode", queryParams["cModeID"].ToString());
            dbHelper.AddParameter("szPtypeId", queryParams["ptypeid"].ToString());
            dbHelper.AddParameter("StartDate", queryParams["StartDate"].ToString());
            dbHelper.AddParameter("EndDate", queryParams["Enddate"].ToString());
            dbHelper.AddParameter("OperatorId", AppUtils.UserInfo.UserID);
            DataTable dt = dbHelper.ExecuteProcedure("FZGetMinPrice");
            return dt;
        }


    }
}
