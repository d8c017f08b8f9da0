/*
 * Backs a page that queries purchase request bills through the Web_QueryBuyRequestProduceBill
 * procedure, and exposes web methods that act on a caller-supplied list of bill IDs. These methods
 * run automatic price comparison, turn the bills into a purchase order, clear them, or check
 * products for a stop-buy state. Each method opens its own DbHelper in a using block, passes the
 * ID list string unchanged to one stored procedure, and disposes the helper when the call ends.
 */
namespace CarpaServer.Buy
{
    using Galbenia.Web.Ajax;
    using Galbenia.Web.Script;

    [NeedLogin]
    public class BuyRequestProduceBillService : XWDbQueryPageService
    {
        public override void Initialize()
        {
            base.Initialize();
            base.PagerDataSourceName = "BuyRequestProduceBillDataSource";
            base.ProcedureName = "Web_QueryBuyRequestProduceBill";
            base.SummaryFields = "qty, saletotal, total, taxtotal";
            // The current user's ID is added to the query parameters the base service uses, so
            // every page query carries the operator.
            base.QueryParams["OperatorId"] = UserInfo.UserID;
            base.Context["IfUserFreeCustom"] = SysData.IsFreeItem;
        }

        [WebMethod]
        public void AutoCompare(string Idlists)
        {
            using (DbHelper helper = AppUtils.CreateDbHelper())
            {
                helper.AddParameter("@billidlists", Idlists);
                helper.AddParameter("OperatorId", UserInfo.UserID);
                helper.ExecuteNonQueryProcedure("Gp_AutoComparePrice");
            }
        }

        [WebMethod]
        public string ProduceOrderBill(IHashObject data, string Idlists)
        {
            string str = "";
            using (DbHelper helper = AppUtils.CreateDbHelper())
            {
                helper.AddParameter("@billidlists", Idlists);
                helper.AddParameter("@operatorid", UserInfo.UserID);
                helper.AddParameter("@stypeid", data["stypeid"]);
                helper.AddParameter("@dtypeid", data["dtypeid"]);
                helper.AddParameter("@btypeid", data["btypeid2"]);
                helper.AddParameter("@etypeid", data["etypeid"]);
                helper.AddParameter("@ktypeid", data["ktypeid"]);
                helper.AddParameter("@reachdate", data["reachdate"]);
                // The output parameter starts as an empty string. After the procedure runs, its
                // value is read back from the returned hash and returned as the bill code.
                helper.AddOutputParameter("@ReturnBillCode", "");
                IHashObject obj2 = helper.ExecuteOutputParameterProcedure("Gp_ProduceBuyOrderBill");
                str = obj2["@ReturnBillCode"].ToString();
            }
            return str;
        }

        [WebMethod]
        public void ClearRequestBill(string Idlists)
        {
            using (DbHelper helper = AppUtils.CreateDbHelper())
            {
                helper.AddParameter("@billidlists", Idlists);
                // This runs through the output-parameter call, but no output parameter is declared
                // and the returned hash is discarded.
                helper.ExecuteOutputParameterProcedure("Gp_ClearRequestBill");
            }
        }

        [WebMethod, NeedSyncProxy]
        public bool PtypeIsStopBuy(string ptypeidlist)
        {
            int num = 0;
            using (DbHelper helper = AppUtils.CreateDbHelper())
            {
                helper.AddParameter("@ptypeidlist", ptypeidlist);
                helper.ExecuteOutputParameterProcedure("Gp_PtypeIsStopBuy");
            }
            return (num == 0);
        }
    }
}
