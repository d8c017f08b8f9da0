/*
 * Prepares the cost statistics page and answers one web call. Initialize reads the mode page
 * parameter to pick the title and to decide which of the unit and employee filters is shown. It
 * also sets the default date range and attaches a BcostStatDataSource built on the same page
 * parameters.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;


namespace CarpaServer.Account
{
    public class BcostStatService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();

            Context["title"] = PageParams["mode"].ToString() == "B" ? "单位费用统计" : "职员费用统计";
            Context["StartDate"] = AppUtils.CheckMonthProcDate();
            Context["Enddate"] = AppUtils.GetCruDate();
            // With mode "B" only the unit filter is visible, and with "E" only the employee
            // filter; any other value hides both.
            Context["BIsVisible"] = PageParams["mode"].ToString() == "B" ? true : false;
            Context["EIsVisible"] = PageParams["mode"].ToString() == "E" ? true : false;

            Context["BcostStatDataSource"] = new BcostStatDataSource(PageParams);
        }

        [WebMethod]
        public int CheckGetData(string Mode, string Btypeid, string Etypeid)
        {
            int Value;
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                
                    db.AddParameter("cMode", Mode);
                    db.AddParameter("atypeid", "0000400003");
                    db.AddParameter("ptypeid", "");
                    db.AddParameter("btypeid", Btypeid);
                    db.AddParameter("etypeid", Etypeid);
                    db.AddParameter("ktypeid", "");
                    db.AddParameter("BranchId", "");
                    db.AddParameter("ifjs", 0);
                    db.AddParameter("PriceStyle", "");
                    // The fixed parameters are bound before the call, and only the procedure's
                    // return value reaches the caller.
                    Value = db.ExecuteReturnValueProcedure("FZDJTJGetDrawBarMonth");
                    return Value;                
            }
        }
    }
}
