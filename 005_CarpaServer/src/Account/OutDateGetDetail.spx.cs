/*
 * Backs a login-only page. Initialize puts a pager data source built from the page parameters into
 * Context. StopGatheringBill passes a bill id and a type to the Gp_OutDate_GatheringBillDeal
 * procedure and returns that procedure's return value to the caller.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using System;

namespace CarpaServer.Account
{
    [NeedLogin]
    public class OutDateGetDetailService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["OutDateGetDetailDataSource"] = new OutDateGetDetailDataSource(PageParams);
        }
        [Galbenia.Web.Ajax.WebMethod]
        public int StopGatheringBill(string nbillid, int dtype)
        {
            int ret = 0;
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@Bid", nbillid);
                dbHelper.AddParameter("@dType", dtype);
                // Any error from the call is rethrown as a new exception with a fixed message, so
                // callers see only that text and not the underlying exception.
                try
                {
                    dbHelper.ExecuteProcedureAndReturnValue("Gp_OutDate_GatheringBillDeal", ref ret);
                }
                catch (Exception)
                {
                    throw new Exception("执行算法失败！");
                }
            }
            return ret;
        }
    }
}
