/*
 * Configures a generic query page for buy or sale bills. It runs Web_QuerySelectBuyOrSale with the
 * operator id and sums qty and billtotal.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.Stat
{
    [NeedLoginAttribute]
    public class SelectBuyOrSaleBillService : XWDbQueryPageService
    {
        public override void Initialize()
        {
            base.Initialize();
            PagerDataSourceName = "SelectBuyOrSaleDataSource";
            ProcedureName = "Web_QuerySelectBuyOrSale";
            SummaryFields = "qty,billtotal";

            QueryParams["OperatorId"] = UserInfo.UserID;
            // Each filter key goes to CheckSetValue with an empty string.
            QueryParams.CheckSetValue("etypeid", "");
            QueryParams.CheckSetValue("dtypeid", "");
            QueryParams.CheckSetValue("btypeid", "");
            QueryParams.CheckSetValue("stypeid", "");
            QueryParams.CheckSetValue("ptypeid", "");
            QueryParams.CheckSetValue("billcode", "");
            // Both date bounds are given SysData.CruDate, a one-day range whenever those values
            // are used.
            QueryParams.CheckSetValue("startdate", SysData.CruDate);
            QueryParams.CheckSetValue("enddate", SysData.CruDate);

            PagerDataProcessor = new SelectBuyOrSaleXWDbPagerDataProcessor();
        }
    }
}
