/*
 * Login-required page service with one web method that returns the logged-in operator's historical
 * orders from the Qp_Web_HistoryOrder procedure. The request's warehouse, account set, date range
 * and RA type are passed through as filters.
 */
using Galbenia.XiWa.Script;
using Galbenia.Web.UI;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;

namespace CarpaServer.QP.Vch
{
    [NeedLogin]
    public class QP_ShowHistoryOrderService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
        }
        [WebMethod, NeedSyncProxy]
        public System.Data.DataTable FindAllHistoryOrder(HashObject hashobj)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // The operator always comes from the logged-in user. The other filters are read
                // from hashobj by fixed keys, and edRAType is the one key not in lower case.
                dbHelper.AddParameter("@OperatorID", UserInfo.UserID);
                dbHelper.AddParameter("@Ktypeid", hashobj["ktypeid"]);
                dbHelper.AddParameter("@stypeid", hashobj["stypeid"]);
                dbHelper.AddParameter("@BeginDate", hashobj["begindate"]);
                dbHelper.AddParameter("@EndDate", hashobj["enddate"]);
                dbHelper.AddParameter("@RAtypeId", hashobj["edRAType"]);
                // The using block disposes dbHelper only after ExecuteProcedure has produced the
                // table being returned.
                return dbHelper.ExecuteProcedure("Qp_Web_HistoryOrder");
            }

        }
    }
}
