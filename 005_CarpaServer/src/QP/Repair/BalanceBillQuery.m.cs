/*
 * Paged query page for balance bills, plus two web methods that set one bill's settlement
 * kickback. Initialize names the data source and procedure, passes the current user as OperatorId
 * and lists the summary fields. BalanceKickback copies IntendingKickback into SettlementKickback
 * for the bill, and ReBanlance sets it back to 0.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.QP.Repair
{
    [NeedLogin]
    public class BalanceBillQueryService : XWDbQueryPageService
    {
        public override void Initialize()
        {
            base.Initialize();

            PagerDataSourceName = "BalanceBillQueryDataSource";
            ProcedureName = "Web_QueryBalanceBillQuery";

            QueryParams["OperatorId"] = UserInfo.UserID;
            SummaryFields = "totalmoney,preferencemoney,totalinmoney,completetotal,losemoneytotal,manhourtotal,manhourtax,manhourtaxtotal,ptypetotal,ptypetaxtotal,ptypetax,epibolytotal,othertotal,intendingkickback,settlementkickback";
        }

        [WebMethod]
        public void BalanceKickback(string billnumerid)
        {
            using (var dbHelper = AppUtils.CreateDbHelper())
            {
                // Both values come from the same row, so running this twice gives the same result.
                string sql = "update Billindex_CarRepair set SettlementKickback=IntendingKickback where billnumberid=@billnumberid";
                dbHelper.AddParameter("@billnumberid", billnumerid);
                dbHelper.ExecuteNonQuerySQL(sql);
            }
        }

        [WebMethod]
        public void ReBanlance(string billnumerid)
        {
            using (var dbHelper = AppUtils.CreateDbHelper())
            {
                string sql = "update Billindex_CarRepair set SettlementKickback=0 where billnumberid=@billnumberid";
                dbHelper.AddParameter("@billnumberid", billnumerid);
                dbHelper.ExecuteNonQuerySQL(sql);
            }
        }
    }
}
