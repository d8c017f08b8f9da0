/*
 * Sets up a logged-in stock selection page and checks how many stocks a selection covers.
 * Initialize stores the calling page's durl for later web method calls and fills the context
 * values. CheckStockCount reads that durl back to choose which employee id the count procedure
 * gets.
 */
using System;
using System.Data;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;


namespace CarpaServer.Common
{
    [NeedLogin]
    public class StockStatusInputService : PageService
    {
        string url;

        public override void Initialize()
        {
            base.Initialize();
            url = PageParams["durl"].ToString();
            this["durl"] = url;

            // Without an etypeid, the current user's id is used.
            if (!PageParams.ContainsKey("etypeid"))
                PageParams["etypeid"] = UserInfo.UserID;

            Context["etypeid"] = PageParams["etypeid"].ToString();
            Context["sysInputCount"] = 30;

            // Only the stock distributing list, when the distribute limit is off, passes
            // durl=StockStatusInput.gaml on. CheckStockCount tests the same condition and then
            // sends "00001" instead of etypeid.
            if (url == "~/Stock/StockDistributingList.gaml" && !Limit.LIMIT_GOODSSTOCK_DISTRIBUTE)
            {
                Context["inparms"] = "durl=StockStatusInput.gaml";
            }
            else
                Context["inparms"] = "";

            Context["stocktextcolor"] = url == "~/Repair/WxStockDistributingList.gaml" ? "Blue" : "Black";
        }

        [WebMethod]
        [NeedSyncProxy]
        public int CheckStockCount(string strStockList, string etypeid, string stypeid)
        {
            // A web method call carries no page parameters: the page's durl is kept in the session.
            url = (string)this["durl"];
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                DataTable dt;
                if (url == "~/Stock/StockDistributingList.gaml" && !Limit.LIMIT_GOODSSTOCK_DISTRIBUTE)
                    dt = dbHelper.ExecuteProcedure("Web_QueryStockListCount", strStockList, "00001", stypeid);
                else
                    dt = dbHelper.ExecuteProcedure("Web_QueryStockListCount", strStockList, etypeid, stypeid);

                // The count is the number of rows the procedure returns, and 100000 or more is
                // rejected with an exception.
                if (dt.Rows.Count >= 100000)
                {
                    throw new Exception("选中仓库不能超过100000个！");
                }
                return Convert.ToInt32(dt.Rows.Count);
            }
        }
    }
}
