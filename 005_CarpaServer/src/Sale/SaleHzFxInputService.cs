/*
 * Supplies default filters for a sales query page and runs an in/out stock procedure on the chosen
 * filters. Initialize stores the month's first day, the current date and spl = true in
 * Context["pds"]. QuerySaleData passes the current user's ID, both posted dates, ptypeid and
 * stypeid to gp_getInoutStock and returns the procedure's integer return value.
 */
using Galbenia.Web;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

namespace CarpaServer.Sale
{
    [NeedLogin]
    public class SaleHzFxInputService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            IHashObject pds = new HashObject();
            pds["startdate"] = SysData.MothFirstDay;
            pds["enddate"] = AppUtils.GetCruDate();
            pds["spl"] = true;
            Context["pds"] = pds;
        }

        [WebMethod]
        public int QuerySaleData(HashObject obj)
        {
            int bResult = 0;
            string btypeid =obj["ptypeid"].ToString();
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {

                bResult = dbHelper.ExecuteReturnValueProcedure("gp_getInoutStock",
                    UserInfo.UserID,
                    obj["startdate"],
                    obj["enddate"],
                    obj["ptypeid"],
                    obj["stypeid"]);

            }
            return bResult;
        }
    }
}
