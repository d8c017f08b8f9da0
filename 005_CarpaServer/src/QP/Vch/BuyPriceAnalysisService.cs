/*
 * Serves a login-only purchase-price analysis page for one product. Initialize fills in default
 * dates and IDs, reads a recommended, max and min price summary through BuyPriceAnalysisHelper,
 * and puts it into the page context together with a paged data source and permission flags. The
 * paged source and the helper both call QP_Web_BuyPriceAnalysis with the same parameters and
 * differ only in @flag: 1 for the detail rows, 0 for a single summary row. GetrecPrice lets the
 * page reload that summary for new criteria.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Galbenia.Web;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using System.Web.Security;
using System.Web;
using CarpaServer.Common;


namespace CarpaServer.QP.Vch
{
    [NeedLogin]
    public class BuyPriceAnalysisService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            // ptypesource always carries a three-month start date and the current date, whatever
            // dates PageParams holds.
            IHashObject ptypesource = new HashObject();
            ptypesource["ptypeid"] = PageParams.GetValue<string>("typeid", "");
            ptypesource["pfullname"] = PageParams.GetValue<string>("fullname", "");
            ptypesource["startdate"] = BuyPriceAnalysisHelper.GetDefaultDate();
            ptypesource["enddate"] = AppUtils.GetCruDate();
            // stypeid is read with the indexer and not with a default, so the page must be opened
            // with stypeid.
            ptypesource["stypeid"] = PageParams["stypeid"].ToString();
            ptypesource["sfullname"] = AppUtils.GetBaseFullName("stype", PageParams["stypeid"].ToString());
            // Dates fall back to the same defaults as ptypesource only when the caller did not
            // supply them.
            PageParams["startdate"] = PageParams.GetValue<string>("startdate", BuyPriceAnalysisHelper.GetDefaultDate());
            PageParams["enddate"] = PageParams.GetValue<string>("enddate", AppUtils.GetCruDate());
            // The incoming key is typeid, while the helper and the data source read ptypeid, so it
            // is copied across here.
            PageParams["ptypeid"] = PageParams.GetValue<string>("typeid", "");
            // The DbHelper exists only for the summary query and is disposed at the end of the
            // block; the paged data source opens its own connection.
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                BuyPriceAnalysisHelper buyPriceAnalysis = new BuyPriceAnalysisHelper(dbHelper);
                IHashObject dictPrice = buyPriceAnalysis.GetRecPrice(PageParams);
                // Each price is formatted to four decimal places before it reaches the page.
                Context["recbuyprice"] = AppUtils.FormatNumberZero(dictPrice["recbuyprice"], 4);
                Context["recsaleprice"] = AppUtils.FormatNumberZero(dictPrice["recsaleprice"], 4);
                Context["maxprice"] = AppUtils.FormatNumberZero(dictPrice["maxprice"], 4);
                Context["minprice"] = AppUtils.FormatNumberZero(dictPrice["minprice"], 4);
                // The raw summary fields are merged into ptypesource as well as the formatted
                // copies above.
                dictPrice.CopyTo(ptypesource);
            }
            Context["ptypesource"] = ptypesource;
            Context["buypricedatasource"] = new BuyPriceAnalysisDataSourse(PageParams);

            // Permission flags go to the page as the strings "1" or "0" and not as booleans.
            Context["hrecbuyprice"] = Limit.LIMIT_CHECKRECPRICE ? "1" : "0";
            Context["hcostprice"] = Limit.LIMIT_CHECKCOSTPRICE ? "1" : "0";
            Context["goodsbaseunitprice"] = Limit.LIMIT_GOODS_BASEUNITPRICE ? "1" : "0";
            Context["IfUserFreeCustom"] = SysData.IsFreeItem;
            //成本核算为 3 Or 0 时才进行批次名称判断
            Context["IfUseGoodsNumber"] = UserConfig.IfUseGoodsNumber && (SysData.Costing == 3 || SysData.Costing == 0);
        }


        [WebMethod]
        public IHashObject GetrecPrice(IHashObject data)
        {
            // Returns the summary row for whatever startdate, enddate, ptypeid and stypeid the
            // client sends, using a DbHelper that is disposed on return.
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                BuyPriceAnalysisHelper buyPriceAnalysis = new BuyPriceAnalysisHelper(dbHelper);
                IHashObject dictPrice1 = buyPriceAnalysis.GetRecPrice(data);
                return dictPrice1;
            }
        }
    }

    [Serializable]
    public class BuyPriceAnalysisDataSourse : XWDbPagerDataSource
    {
        public BuyPriceAnalysisDataSourse(IHashObject pageParams) : base(UserInfo.ConnectionString)
        {
            queryParams = pageParams;
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            dbHelper.AddParameter("@OperatorID", UserInfo.UserID);
            dbHelper.AddParameter("@StartDate", queryParams["startdate"]);
            dbHelper.AddParameter("@EndDate", queryParams["enddate"]);
            dbHelper.AddParameter("@ptype", queryParams["ptypeid"]);
            dbHelper.AddParameter("@flag", 1);
            dbHelper.AddParameter("@stypeid", queryParams["stypeid"]);

            return dbHelper.ExecuteProcedure("QP_Web_BuyPriceAnalysis");
        }

        /// <summary>
        /// Left empty on purpose, so this grid has no summary columns.
        /// </summary>
        public override void AddSummaryItems(SummaryItemCollection items)
        {
        }
    }
    /// <summary>
    /// Holds a DbHelper that the caller owns and disposes; this class never disposes it.
    /// </summary>
    public class BuyPriceAnalysisHelper
    {
        private DbHelper dbHelper;
        public BuyPriceAnalysisHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }
        /// <summary>
        /// Three calendar months before now, as yyyy-MM-dd; from the 31st, a shorter target month
        /// clamps to its last day.
        /// </summary>
        public static string GetDefaultDate()
        {
            DateTime dt = System.DateTime.Now;
            dt = dt.AddMonths(-3);
            return dt.ToString("yyyy-MM-dd");
        }
        public IHashObject GetRecPrice(IHashObject queryParams)
        {
            dbHelper.AddParameter("@OperatorID", UserInfo.UserID);
            dbHelper.AddParameter("@StartDate", queryParams["startdate"]);
            dbHelper.AddParameter("@EndDate", queryParams["enddate"]);
            dbHelper.AddParameter("@ptype", queryParams["ptypeid"]);
            dbHelper.AddParameter("@flag", 0);
            dbHelper.AddParameter("@stypeid", queryParams["stypeid"]);
            // With @flag 0 only the first row is used, so the procedure is expected to return at
            // least one row.
            return dbHelper.ProcedureSelect("QP_Web_BuyPriceAnalysis")[0];
        }
    }
        
}
